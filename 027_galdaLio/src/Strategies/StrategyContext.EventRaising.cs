/*
 * Sets up a strategy context's starting state and passes its notifications on to subscribers. The
 * constructor fills the shared simulation state, the collections, the chart templates and the
 * column layouts, then wires in the gamma scalping helper, the extensions and the property maps,
 * starts a periodic refresh and records the instance in a static registry. Most Fire and Raise
 * methods invoke their stored handler only while EventsEnabled is true. The settings, account
 * mismatch, open settings, symbols changed, dividend and message methods skip that check, and
 * message notifications are queued through DelayedActions with a 2500 delay instead of being
 * raised at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;


using calneVo;

using galdaLio.Hedging;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;

using DataFeed;
using System.Numerics;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
		/// <summary>
		/// The state starts as empty collections, NaN numeric values and DateTime.MinValue dates.
		/// The steps that depend on other members run only after every field they might read has
		/// been assigned.
		/// </summary>
		public StrategyContext()
		{
			simulationParameters = new PortfolioSimulationParameters.SimulationState();
			PricePoints = new List<double>();
			simulationParameters.owner = new object();
			simulationParameters.valuationDate = DateTime.MinValue;
			// Starts as NaN rather than zero, so any arithmetic on it stays NaN until a real value
			// is stored.
			LastRecalcValue = double.NaN;
			simulationParameters.stateId = Guid.NewGuid();
			fallbackAnalysisDate = DateTime.MinValue;
			AssemblyTag = typeof(StrategyContext).Assembly.GetName().Version.ToString();
			profitLossPrice = ProfitLossPrice.LAST;
			isClosed = true;
			StrategyId = Guid.Empty;
			BaseRealized = double.NaN;
			simulationParameters.isRunning = new ThreadSafeBool(true);
			LastPriceUpdate = DateTime.MinValue;
			simulationParameters.accumulatedError = -1d;
			LastEquityUpdate = DateTime.MinValue;
			simulationParameters.isBusy = new ThreadSafeBool(false);
			pendingCounter = new ThreadSafeLong(0L);
			activeRequests = new ThreadSafeLong(0L);
			cachedKey = string.Empty;
			simulationParameters.isLoaded = true;
			primaryColor = System.Drawing.Color.FromArgb(181, 208, 254);
			secondaryColor = System.Drawing.Color.FromArgb(200, 156, 143);
			simulationParameters.lastRedraw = DateTime.MinValue;
			simulationParameters.lastUpdate = DateTime.MinValue;
			simulationParameters.settlementDate = DateTime.MinValue;
			hedgeColor = System.Drawing.Color.Empty;
			eventsInitialized = true;
			snapshotsByDate = new Dictionary<DateTime, StrategyContextSnapshot>();
			periodicities = new HashSet<PeriodicityPair>();
			simulationParameters.highlightsById = new ConcurrentDictionary<Guid, PayoffHighlightElement>();
			SetCanAutoExecute(false);
			simulationParameters.dailyValues = new ConcurrentDictionary<DateTime, double>();
			WhatIfPlan = new WhatIfPlan();
			WhatIfPlanWithSnapshots = new WhatIfPlanSnapshots();
			this.ChainViewSettings = new ChainViewSettings();
			RealizedEquityPoints_AssetCurrency = new ConcurrentDictionary<DateTime, double>();
			RealizedEquityPoints = new ConcurrentDictionary<DateTime, double>();
			extensionData = new Dictionary<string, List<byte>>();
			HistoryData = new MultiTimeframeHistory<PortfolioHistoryData>();
			simulationParameters.lockHandle = new object();
			simulationParameters.refreshTimer = new ThreadSafeObject<System.Threading.Timer>(null);
			MissingConditionList = new List<string>();
			simulationParameters.pendingActions = new List<Action>();
			simulationParameters.syncRoot = new object();
			simulationParameters.isDisposed = new ThreadSafeBool(true);
			PropertiesMap = new Dictionary<StrategyContext.Properties, Func<object>>();
			FormattedPropertiesMap = new Dictionary<StrategyContext.Properties, Func<string>>();
			MonetaryExchangeInfo = new StrategyMonetaryExchangeInfo(this);
			UnderlyingList = new List<Underlyings.Underlying>();
			Settings = new StrategySettings { Owner = this };
			simulationParameters.displayLayout = new PayoffState();
			PayoffTemplate = new PayoffChartTemplate();
			EquityTemplate = new EquityChartTemplate();
			Name = string.Empty;
			Notes = string.Empty;
			simulationParameters.highlightColor = ColorFactory.RandomColor();

			// The column lists for the legs, trades and strategy views all come from this one
			// freshly built StrategyLayout.
			StrategyLayout layout = new StrategyLayout(true, false);
			MixedViewColumns = layout != null ? layout.LegsPropertiesList : Security.GetDefaultLayout();
			TradeViewColumns = layout != null ? layout.TradesPropertiesList : Trades.Trade.GetDefaultLayout(false);
			StrategyViewColumns = layout != null ? layout.StrategyPropertiesList : GetDefaultLayout(false);

			AutoHedge = new AutoHedgeNormal(this);
			Extensions = new List<StrategyExtension>();
			this.GammaScalping = new GammaScalping(this);
			// Suggested trades from gamma scalping are re-raised through this context's
			// RaiseSuggestedTrade. The subscription keeps a reference to this context for as long
			// as the helper lives.
			this.GammaScalping.OnTradeSuggested += RaiseSuggestedTrade;
			// Extensions, the property maps and the numeric properties are set up after Settings,
			// the templates and the collections exist, so they find those members already
			// assigned.
			RegisterExtensions();
			InitializePropertyMaps();
			FillNumericProperties();

			// The same interval is used as both the first due time and the period, and
			// RecalcInterval records it afterwards.
			ScheduleRefresh(RECALC_TIME, RECALC_TIME);
			RecalcInterval = RECALC_TIME;
			// Registers the instance with a value of 0. If the same instance is already present,
			// the update lambda resets its value to 0.
			Instances.AddOrUpdate(this, 0, (s, v) => 0);
		}

		#region event handling

		/// <summary>
		/// The completion callback depends on EventsEnabled, but the extension loop does not. A
		/// Security sender reaches the extensions even while events are disabled.
		/// </summary>
		internal void NotifyRemovedFromStrategy(object sender)
		{
			if (EventsEnabled)
			{
				simulationParameters.onCompleted?.Invoke(sender, EventArgs.Empty);
			}

			Security security = sender as Security;
			if (security == null)
			{
				return;
			}

			foreach (StrategyExtension extension in Extensions)
			{
				if (extension != null)
				{
					// The Security is passed by ref, so an extension can replace the local
					// variable. Every later extension in the list then receives the replacement,
					// which may be null.
					extension.SecurityRemoved(ref security);
				}
			}
		}

		/// <summary>
		/// The null-conditional call means nothing happens when no handler is attached.
		/// </summary>
		internal void FireOnAddTrade(Security security, Trade trade)
		{
			if (EventsEnabled)
			{
				this.addTradeHandler?.Invoke(security, trade);
			}
		}

        public void FireOnRemoveTrade(Security security, Trade trade)
        {
			if (EventsEnabled)
			{
				this.removeTradeHandler?.Invoke(security, trade);
			}
		}

        public void FireOnAddFullAutoTrade(Security security, Trade trade)
        {
			if (EventsEnabled)
			{
				this.addFullAutoTradeHandler?.Invoke(security, trade);
			}
		}

        internal void FireOnMainUnderlyingChanged(Underlyings.Underlying underlying)
        {
			if (EventsEnabled)
			{
				this.mainUnderlyingChangedHandler?.Invoke(this, underlying);
			}
		}

        /// <summary>
        /// The three option methods forward the full contract identity (underlying, series type,
        /// strike, expiry and trading class) unchanged, plus whatever values are being set.
        /// </summary>
        public void FireOnOptionSetZero(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass)
        {
            if (EventsEnabled)
            {
                this.optionSetZeroHandler?.Invoke(underlyingIdentifier, type, strike, expiry, tradingClass);
            }
        }
        public void FireOnOptionSetPrices(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double? bid, double? ask, double? last)
        {
            if (EventsEnabled)
            {
                this.optionSetPricesHandler?.Invoke(underlyingIdentifier, type, strike, expiry, tradingClass, bid, ask, last);
            }
        }
        public void FireOnOptionSetVolatility(string underlyingIdentifier, OptionSeries type, double strike, DateTime expiry, string tradingClass, double volatility)
        {
            if (EventsEnabled)
            {
                this.optionSetVolatilityCallback?.Invoke(underlyingIdentifier, type, strike, expiry, tradingClass, volatility);
            }
        }

		/// <summary>
		/// The new name is delivered through the simulation state's onMessage callback, with this
		/// context as the sender.
		/// </summary>
		internal void RaiseNameChanged(string name)
		{
			if (EventsEnabled)
			{
				simulationParameters.onMessage?.Invoke(this, name);
			}
		}

		internal void FireOnNotification(string message)
		{
			if (EventsEnabled)
			{
				this.notificationHandler?.Invoke(this, message);
			}
		}

		/// <summary>
		/// Runs without the EventsEnabled check and raises onClosed with empty event args.
		/// </summary>
		internal void FireOnSettingsChanged()
		{
			simulationParameters.onClosed?.Invoke(this, EventArgs.Empty);
		}
		#endregion

		#region user notifications

        public void FireOnMessageNotification(string message)
        {
	        // Null or empty messages are dropped before anything is queued.
	        if (string.IsNullOrEmpty(message))
		        return;

			// The lambda captures this, so Name and messageHandler are read when the delayed
			// action runs, not when it is queued. A rename made within the delay appears in the
			// notification.
			DelayedActions.AddAction(2500, () => messageHandler?.Invoke(this, Name, message, NotificationPriority.Normal));
		}

        /// <summary>
        /// Behaves like the overload without a priority, but hands the given priority to the
        /// handlers.
        /// </summary>
        public void FireOnMessageNotification(string message, NotificationPriority priority)
        {
            if (string.IsNullOrEmpty(message))
                return;

            DelayedActions.AddAction(2500, () => messageHandler?.Invoke(this, Name, message, priority));
        }

        /// <summary>
        /// Runs regardless of EventsEnabled. Both account sets are handed over as given, so
        /// handlers receive the caller's own instances.
        /// </summary>
        internal void FireOnAccountMismatch(object source, HashSet<string> previousIBAccounts, HashSet<string> currentlySetIBAccounts)
        {
            this.accountMismatchHandler?.Invoke(source, previousIBAccounts, currentlySetIBAccounts);
        }

        public void FireOnOpenStrategySettings()
        {
            this.onOpenStrategySettings?.Invoke(this, System.EventArgs.Empty);
        }

		/// <summary>
		/// The static event serves all contexts. The context is passed both as the sender and as
		/// the Strategy in the args.
		/// </summary>
		internal static void FireOnSymbolsChanged(StrategyContext context, Underlyings.Underlying underlyingsThatChangedID)
		{
			onSymbolsChangedWithPendingOrders?.Invoke(context, new SymbolsChangedWithPendingOrdersEventArgs { Strategy = context, Underlying = underlyingsThatChangedID });
		}
        #endregion

		#region USD handling

        /// <summary>
        /// Runs without the EventsEnabled check and passes the current and fair prices straight
        /// through to the handler.
        /// </summary>
        internal void FireOnDividendPayment(Underlyings.Underlying u, double curPrice, double fairPrice)
        {
			this.dividendPaidHandler?.Invoke(this, u, curPrice, fairPrice);
		}
        #endregion
    }
}
