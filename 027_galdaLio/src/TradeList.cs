/*
 * Keeps the trades of one security, active and archived, together with cached position figures,
 * Greeks, bond accrual and P&L amounts that it exposes through read-only virtual properties. Other
 * code fills the cached fields. A list is made either bound to a security, or as a deep copy of
 * another list that copies each trade and only the quantity and price figures. ChangeSecurity
 * moves every held trade to a new security. Dispose disposes the trades and detaches the list.
 * OnRemoveTrade subscriptions are added and removed without locks; RaiseRemoveTrade passes the
 * removed trade as the sender.
 */
using global::System;
using global::System.Collections.Generic;
using global::System.Threading;
using global::zalneBex;

namespace galdaLio
{
	public partial class TradeList : IDisposable
	{
		public virtual double Quantity
		{
			get { return this.BaseQuantity; }
		}

		/// <summary>
		/// Goes through the virtual Quantity rather than the field, so an override of Quantity also
		/// changes this value.
		/// </summary>
		public virtual double PositionQuantity
		{
			get { return this.Quantity; }
		}

		public virtual double AverageLoadPrice
		{
			get { return this.BaseAverageLoadPrice; }
		}

		/// <summary>
		/// Like PositionQuantity, this follows any override of AverageLoadPrice.
		/// </summary>
		public virtual double AverageLoadPricePosition
		{
			get { return this.AverageLoadPrice; }
		}

		/// <summary>
		/// Returns 1.0 until other code sets AverageRate, because of that field's initializer.
		/// </summary>
		public virtual double AverageExchangeRate
		{
			get { return this.AverageRate; }
		}

		public virtual double DisabledQuantity
		{
			get { return this.BaseDisabledQuantity; }
		}

		public virtual double DisabledAverageLoadPrice
		{
			get { return this.BaseDisabledAverageLoadPrice; }
		}

		public virtual bool HasPendingOrders
		{
			get { return this.PendingOrderFlag; }
		}

		public virtual bool Disabled
		{
			get { return this.IsDisabled; }
		}

		public virtual double Realized_AssetCurrency
		{
			get { return this.RealizedAssetCurrencyAmount; }
		}

		public virtual double DebitCredit_AssetCurrency
		{
			get { return this.DebitCreditAssetCurrencyAmount; }
		}

		public virtual double RealizedDelta_AssetCurrency
		{
			get { return this.CachedGamma; }
		}

		public virtual double RealizedTheta_AssetCurrency
		{
			get { return this.RealizedThetaAssetCurrencyAmount; }
		}

		public virtual double RealizedVega_AssetCurrency
		{
			get { return this.CachedTheta; }
		}

		public virtual double RealizedRho_AssetCurrency
		{
			get { return this.RealizedRhoAssetCurrencyAmount; }
		}

		public virtual double RealizedGamma_AssetCurrency
		{
			get { return this.RealizedGammaAssetCurrencyAmount; }
		}

		public virtual double UnRealizedDelta_AssetCurrency
		{
			get { return this.UnRealizedDeltaAssetCurrencyAmount; }
		}

		public virtual double UnRealizedTheta_AssetCurrency
		{
			get { return this.UnRealizedThetaAssetCurrencyAmount; }
		}

		public virtual double UnRealizedVega_AssetCurrency
		{
			get { return this.UnRealizedVegaAssetCurrencyAmount; }
		}

		public virtual double UnRealizedRho_AssetCurrency
		{
			get { return this.UnRealizedRhoAssetCurrencyAmount; }
		}

		public virtual double UnRealizedGamma_AssetCurrency
		{
			get { return this.UnRealizedGammaAssetCurrencyAmount; }
		}

		public virtual double AverageEntryVolatility
		{
			get { return this.EntryVolatilityAverage; }
		}

		/// <summary>
		/// Returns DateTime.MinValue until a timestamp is stored.
		/// </summary>
		public virtual DateTime OpenPositionDateTime
		{
			get { return this.OpenPositionTimestamp; }
		}

		public virtual double PaperTradingQuantity
		{
			get { return this.PaperQuantity; }
		}

		public virtual double PaperTradingAverageLoadPrice
		{
			get { return this.CachedBondRateo; }
		}

		public virtual double PaperTradingRealized
		{
			get { return this.PaperRealizedAmount; }
		}

		public virtual double RealMarketQuantity
		{
			get { return this.RealMarketBaseQuantity; }
		}

		public virtual double RealMarketAverageLoadPrice
		{
			get { return this.RealMarketBaseAverageLoadPrice; }
		}

		public virtual double RealMarketRealized
		{
			get { return this.CachedDelta; }
		}

		/// <summary>
		/// Wraps the live list in a read-only view, so later changes to the list show through the
		/// view. It returns null after Dispose, because Dispose sets the list to null.
		/// </summary>
		public virtual IList<Trade> Trades
		{
			get { return (this.trades != null) ? this.trades.AsReadOnly() : null; }
		}

		/// <summary>
		/// Reads the stored TradeCount, not trades.Count, so it shows whatever other code last
		/// stored. The copy constructor does not carry it over.
		/// </summary>
		public virtual int NumberOfTrades
		{
			get { return this.TradeCount; }
		}

		/// <summary>
		/// Falls back to 0 once Dispose has set the archive to null.
		/// </summary>
		public virtual int NumberOfDisabledTrades
		{
			get { return (this.ArchivedTrades != null) ? this.ArchivedTrades.Count : 0; }
		}

		public virtual Security Owner
		{
			get { return this.TradedSecurity; }
		}

		/// <summary>
		/// Returns null when no security is attached, for example after Dispose.
		/// </summary>
		public virtual StrategyContext Strategy
		{
			get { return (this.TradedSecurity != null) ? this.TradedSecurity.Strategy : null; }
		}

		public virtual double Realized
		{
			get { return this.RealizedBase; }
		}

		public virtual double DebitCredit
		{
			get { return this.DebitCreditBase; }
		}

		public virtual double RealizedDelta
		{
			get { return this.RealizedDeltaBase; }
		}

		public virtual double RealizedTheta
		{
			get { return this.RealizedThetaBase; }
		}

		public virtual double RealizedVega
		{
			get { return this.RealizedVegaBase; }
		}

		public virtual double RealizedRho
		{
			get { return this.RealizedRhoBase; }
		}

		public virtual double RealizedGamma
		{
			get { return this.RealizedGammaBase; }
		}

		public virtual double UnRealizedDelta
		{
			get { return this.UnRealizedDeltaBase; }
		}

		public virtual double UnRealizedTheta
		{
			get { return this.UnRealizedThetaBase; }
		}

		public virtual double UnRealizedVega
		{
			get { return this.UnRealizedVegaBase; }
		}

		public virtual double UnRealizedRho
		{
			get { return this.UnRealizedRhoBase; }
		}

		public virtual double UnRealizedGamma
		{
			get { return this.UnRealizedGammaBase; }
		}

		public virtual double TotalAmount_AssetCurrency
		{
			get { return this.TotalAmountAssetCurrencyBase; }
		}

		public virtual double TotalAmount
		{
			get { return this.TotalAmountBase; }
		}

		public virtual double RealizedBondRateo_AssetCurrency
		{
			get { return this.RealizedBondRateoAssetCurrencyBase; }
		}

		public virtual double RealizedBondRateo
		{
			get { return this.RealizedBondRateoBase; }
		}

		public virtual double UnRealizedBondRateo_AssetCurrency
		{
			get { return this.UnRealizedBondRateoAssetCurrencyBase; }
		}

		public virtual double UnRealizedBondRateo
		{
			get { return this.RiskMetricF; }
		}

		public virtual double UnRealized
		{
			get { return this.CachedVega; }
		}

		public virtual double UnRealized_AssetCurrency
		{
			get { return this.UnRealizedAssetCurrencyBase; }
		}

		/// <summary>
		/// Both accessors use a compare-and-swap loop. Each pass builds a new delegate from the
		/// last value seen and stores it only if the field still holds that value; otherwise it
		/// retries with the newer value. For example, two threads adding at once both get in, and
		/// neither is lost.
		/// </summary>
		public event EventHandler<EventArgs> OnRemoveTrade
		{
			add
			{
				EventHandler<EventArgs> current = this.RemoveTradeHandlers.Callback;
				EventHandler<EventArgs> previous;
				do
				{
					previous = current;
					EventHandler<EventArgs> combined = (EventHandler<EventArgs>)Delegate.Combine(previous, value);
					current = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.RemoveTradeHandlers.Callback, combined, previous);
				}
				while (current != previous);
			}
			remove
			{
				EventHandler<EventArgs> current = this.RemoveTradeHandlers.Callback;
				EventHandler<EventArgs> previous;
				do
				{
					previous = current;
					// Removing a handler that was never added gives back the same delegate, so the
					// loop ends after one pass with nothing changed.
					EventHandler<EventArgs> reduced = (EventHandler<EventArgs>)Delegate.Remove(previous, value);
					current = Interlocked.CompareExchange<EventHandler<EventArgs>>(ref this.RemoveTradeHandlers.Callback, reduced, previous);
				}
				while (current != previous);
			}
		}

		private void RaiseRemoveTrade(Trade trade)
		{
			// Reads the field once into a local, so a handler removed on another thread after the
			// null check cannot make the call hit null.
			EventHandler<EventArgs> handler = this.RemoveTradeHandlers.Callback;
			if (handler != null)
			{
				// The trade, not this list, is passed as the sender, so handlers recover the
				// removed trade by casting the sender.
				handler(trade, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Only binds the security; both lists keep their empty initial values and every cached
		/// figure keeps its default.
		/// </summary>
		internal TradeList(Security security)
		{
			this.TradedSecurity = security;
		}

		internal TradeList(Security security, TradeList source)
		{
			this.TradedSecurity = security;
			// With a null source, the new list stays empty and keeps default figures, as if the
			// one-argument constructor had been used.
			if (source == null)
			{
				return;
			}
			this.trades = new List<Trade>();
			if (source.trades != null)
			{
				foreach (Trade trade in source.trades)
				{
					// Null entries, and copies that are not a Trade, are dropped, so the copy can
					// hold fewer trades than the source.
					Trade copy = (trade != null) ? trade.CreateCopy() as Trade : null;
					if (copy != null)
					{
						this.trades.Add(copy);
					}
				}
			}
			this.ArchivedTrades = new List<Trade>();
			if (source.ArchivedTrades != null)
			{
				foreach (Trade trade in source.ArchivedTrades)
				{
					Trade copy = (trade != null) ? trade.CreateCopy() as Trade : null;
					if (copy != null)
					{
						this.ArchivedTrades.Add(copy);
					}
				}
			}
			// Only quantity and load-price figures are copied. The realized, unrealized, Greek and
			// total fields stay at their defaults, AverageRate at 1.0 and TradeCount at 0, until
			// other code recomputes them.
			this.BaseQuantity = source.BaseQuantity;
			this.NullablePrice = source.NullablePrice;
			this.BaseAverageLoadPrice = source.BaseAverageLoadPrice;
			this.BaseDisabledQuantity = source.BaseDisabledQuantity;
			this.BaseDisabledAverageLoadPrice = source.BaseDisabledAverageLoadPrice;
			this.PaperQuantity = source.PaperQuantity;
			this.CachedBondRateo = source.CachedBondRateo;
			this.RealMarketBaseQuantity = source.RealMarketBaseQuantity;
			this.RealMarketBaseAverageLoadPrice = source.RealMarketBaseAverageLoadPrice;
		}

		protected virtual void Dispose(bool disposing)
		{
			// A second call does nothing, so Dispose can be called more than once.
			if (this.disposed)
			{
				return;
			}
			if (disposing)
			{
				if (this.trades != null)
				{
					// Loops over a snapshot, so the loop does not throw if a trade's Dispose
					// changes this list.
					foreach (Trade trade in new List<Trade>(this.trades))
					{
						if (trade != null)
						{
							trade.Dispose();
						}
					}
					this.trades.Clear();
					this.trades = null;
				}
				if (this.ArchivedTrades != null)
				{
					foreach (Trade trade in new List<Trade>(this.ArchivedTrades))
					{
						if (trade != null)
						{
							trade.Dispose();
						}
					}
					this.ArchivedTrades.Clear();
					this.ArchivedTrades = null;
				}
			}
			// These references are cleared even when disposing is false; only the trade lists need
			// the managed path.
			this.TradedSecurity = null;
			this.TradesView = null;
			this.disposed = true;
		}

		public void Dispose()
		{
			this.Dispose(true);
		}

		/// <summary>
		/// Assigning the same security again returns at once without touching the trades.
		/// </summary>
		internal void ChangeSecurity(Security security)
		{
			if (this.TradedSecurity == security)
			{
				return;
			}
			// The new security is stored before the loops. If a trade's setter throws, the
			// exception is logged, this list already points to the new security, and the trades
			// after the failing one keep the old one.
			this.TradedSecurity = security;
			try
			{
				// A null list, as left by Dispose, is replaced with an empty one, and a message is
				// logged.
				if (this.trades == null)
				{
					this.trades = new List<Trade>();
					FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('͛', 'ͥ'), FXOptionCall.DecodeString(null, 8, 2131622919, 0), 209, '\u0093');
				}
				foreach (Trade trade in this.trades)
				{
					if (trade != null)
					{
						trade.Security = security;
					}
				}
				// The archive is recreated the same way, so later callers can rely on both lists
				// being non-null.
				if (this.ArchivedTrades == null)
				{
					this.ArchivedTrades = new List<Trade>();
				}
				foreach (Trade trade in this.ArchivedTrades)
				{
					if (trade != null)
					{
						trade.Security = security;
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions are logged and not rethrown, so callers get no sign that the change
				// stopped partway.
				Logger.Iceberg.Error(ex);
			}
		}

		/// <summary>
		/// Active trades. Dispose sets this to null; ChangeSecurity makes it an empty list again.
		/// </summary>
		internal List<Trade> trades = new List<Trade>();

		/// <summary>
		/// Trades counted by NumberOfDisabledTrades. They are copied, moved and disposed the same
		/// way as the active trades.
		/// </summary>
		internal List<Trade> ArchivedTrades = new List<Trade>();

		internal Security TradedSecurity;

		internal bool IsDisabled;

		/// <summary>
		/// The cached figures below are marked NonSerialized, so a formatter that honors the
		/// attribute leaves them out and they must be recomputed after loading.
		/// </summary>
		[NonSerialized]
		internal double BaseQuantity;

		[NonSerialized]
		internal double? NullablePrice;

		[NonSerialized]
		internal double BaseAverageLoadPrice;

		[NonSerialized]
		internal double AverageRate = 1.0;

		[NonSerialized]
		internal double BaseDisabledQuantity;

		[NonSerialized]
		internal double BaseDisabledAverageLoadPrice;

		[NonSerialized]
		internal double PaperQuantity;

		[NonSerialized]
		internal double CachedBondRateo;

		[NonSerialized]
		internal double RealMarketBaseQuantity;

		[NonSerialized]
		internal double RealMarketBaseAverageLoadPrice;

		[NonSerialized]
		internal double PaperRealizedAmount;

		[NonSerialized]
		internal double CachedDelta;

		[NonSerialized]
		internal bool PendingOrderFlag;

		/// <summary>
		/// Dispose clears this field, but nothing shown here sets it.
		/// </summary>
		[NonSerialized]
		internal IList<Trade> TradesView;

		[NonSerialized]
		internal int TradeCount;

		[NonSerialized]
		internal double RealizedAssetCurrencyAmount;

		[NonSerialized]
		internal double DebitCreditAssetCurrencyAmount;

		[NonSerialized]
		internal double CachedGamma;

		[NonSerialized]
		internal double RealizedGammaAssetCurrencyAmount;

		[NonSerialized]
		internal double RealizedThetaAssetCurrencyAmount;

		[NonSerialized]
		internal double CachedTheta;

		[NonSerialized]
		internal double RealizedRhoAssetCurrencyAmount;

		[NonSerialized]
		internal double UnRealizedDeltaAssetCurrencyAmount;

		[NonSerialized]
		internal double UnRealizedGammaAssetCurrencyAmount;

		[NonSerialized]
		internal double UnRealizedThetaAssetCurrencyAmount;

		[NonSerialized]
		internal double UnRealizedVegaAssetCurrencyAmount;

		[NonSerialized]
		internal double UnRealizedRhoAssetCurrencyAmount;

		[NonSerialized]
		internal double EntryVolatilityAverage;

		[NonSerialized]
		internal DateTime OpenPositionTimestamp = DateTime.MinValue;

		[NonSerialized]
		internal double RealizedBase;

		[NonSerialized]
		internal double DebitCreditBase;

		[NonSerialized]
		internal double RealizedDeltaBase;

		[NonSerialized]
		internal double RealizedGammaBase;

		[NonSerialized]
		internal double RealizedThetaBase;

		[NonSerialized]
		internal double RealizedVegaBase;

		[NonSerialized]
		internal double RealizedRhoBase;

		[NonSerialized]
		internal double UnRealizedDeltaBase;

		[NonSerialized]
		internal double UnRealizedGammaBase;

		[NonSerialized]
		internal double UnRealizedThetaBase;

		[NonSerialized]
		internal double UnRealizedVegaBase;

		[NonSerialized]
		internal double UnRealizedRhoBase;

		[NonSerialized]
		internal double TotalAmountAssetCurrencyBase;

		[NonSerialized]
		internal double TotalAmountBase;

		[NonSerialized]
		internal double RealizedBondRateoAssetCurrencyBase;

		[NonSerialized]
		internal double RealizedBondRateoBase;

		[NonSerialized]
		internal double UnRealizedBondRateoAssetCurrencyBase;

		[NonSerialized]
		internal double RiskMetricF;

		[NonSerialized]
		internal double UnRealizedAssetCurrencyBase;

		[NonSerialized]
		internal double CachedVega;

		[NonSerialized]
		internal double BondRateoBaseAmount;

		private bool disposed;

		/// <summary>
		/// Holds the subscriber delegate in its Callback field, which the event accessors update by
		/// reference.
		/// </summary>
		private FXOptionEuropeanCallBarrierDoubleOut.EventHolder RemoveTradeHandlers = new FXOptionEuropeanCallBarrierDoubleOut.EventHolder();
	}
}
