/*
 * Supplies the strategy's per-property display metadata and currency formatting, plus thread-safe
 * static save events and the routines that reset instance state. Currency symbols and formatted
 * amounts switch to the exchange currency only when MonetaryExchangeInfo is present; otherwise
 * they fall back to the strategy's own currency. The property, header, tooltip and category maps
 * are exposed as accessors over backing fields. Extension data is cached per extension type, and
 * InitializeDefaults rebuilds every collection and lock object before extensions are registered
 * again.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using calneVo;
using galdaLio.Options.FX;
using galdaLio.WhatIf;
using DataFeed;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// The starting symbol is the main underlying's currency symbol, or an empty string when
        /// there is no main underlying. The exchange currency replaces it only when exchange info
        /// exists, its mode is not NONE, and the property is one of the monetary cases listed
        /// below.
        /// </summary>
        public string GetPropertyCurrencySymbol(Properties property)
        {
            string symbol = MainUnderlying != null ? MainUnderlying.CurrencySymbol : string.Empty;

            // With no conversion active, every property, monetary or not, reports the underlying's
            // symbol.
            if(MonetaryExchangeInfo == null
            || MonetaryExchangeInfo.ExchangeMode == StrategyMonetaryExchangeMode.NONE)
                return symbol;

            switch(property)
            {
                // For example, with an active exchange mode, Delta returns
                // MonetaryExchangeInfo.CurrencySymbol, while any property missing from this list
                // reaches the default branch and keeps the underlying's symbol.
                case Properties.Delta:
                case Properties.Gamma:
                case Properties.Theta:
                case Properties.Vega:
                case Properties.Rho:
                case Properties.DeltaPercent:
                case Properties.GammaPercent:
                case Properties.ThetaPercent:
                case Properties.VegaPercent:
                case Properties.RhoPercent:
                case Properties.MaxProfit:
                case Properties.MaxRisk:
                case Properties.MontecarloMaxProfit:
                case Properties.MontecarloMaxRisk:
                case Properties.ExpectedProfit:
                case Properties.SyntheticProfit:
                case Properties.Commitment:
                case Properties.ValueAtRisk:
                case Properties.UnRealized:
                case Properties.MarkToMarket:
                case Properties.ToCorrect:
                case Properties.Debit:
                case Properties.Credit:
                case Properties.PortfolioValue:
                case Properties.AtNow:
                case Properties.Realized:
                case Properties.UnderlyingsUnRealized:
                case Properties.UnderlyingsRealized:
                case Properties.UnderlyingsDelta:
                case Properties.OptionsUnRealized:
                case Properties.OptionsRealized:
                case Properties.OptionsDelta:
                case Properties.RealizedDelta:
                case Properties.RealizedTheta:
                case Properties.RealizedVega:
                case Properties.RealizedRho:
                case Properties.UnRealizedDelta:
                case Properties.UnRealizedTheta:
                case Properties.UnRealizedVega:
                case Properties.UnRealizedRho:
                case Properties.MarginBaseline:
                case Properties.MarginAdjusted:
                case Properties.DeltaProtect:
                case Properties.RealizedEquity:
                case Properties.Vanna:
                case Properties.Vomma:
                case Properties.Charm:
                case Properties.Veta:
                case Properties.ColorGreek:
                case Properties.Speed:
                case Properties.Ultima:
                case Properties.Zomma:
                case Properties.TimeValue:
                case Properties.AtExpiry:
                case Properties.ExpectedDividends:
                case Properties.RealizedDividends:
                case Properties.CurrentPricePayoffFirstExpiry:
                case Properties.PendingDeltaPercentATM:
                case Properties.AtNowEquity:
                case Properties.UnderlyingsMarkToMarket:
                case Properties.OptionsMarkToMarket:
                case Properties.NotionalDelta:
                case Properties.TotalAmount:
                case Properties.AtNowDailyChange:
                case Properties.AtNowDailyChangePercent:
                case Properties.MontecarloMaxRiskChange:
                case Properties.MontecarloMaxProfitChange:
                case Properties.Commitment_Long:
                case Properties.Commitment_Short:
                case Properties.ValueAtRisk_Long:
                case Properties.ValueAtRisk_Short:
                case Properties.AtNowPercentOnMaxRisk:
                case Properties.Expectancy:
                case Properties.UnderlyingsTotalAmount:
                case Properties.OptionsTotalAmount:
                    return MonetaryExchangeInfo.CurrencySymbol;
                default:
                    return symbol;
            }
        }

        /// <summary>
        /// Without exchange info, the value is formatted by the static formatter using
        /// CurrencySymbol and fixed formatting arguments. When exchange info exists, formatting is
        /// delegated to it with the same symbol.
        /// </summary>
        public string GetStrategyCurrencyString(double v)
        {
            if(MonetaryExchangeInfo == null)
                return FXOptionFendetixBlackScholesCall.FormatCurrency<string>(v, CurrencySymbol, 811, '\u0311');

            return MonetaryExchangeInfo.GetCurrencyString(v, CurrencySymbol);
        }

        /// <summary>
        /// The getter returns the backing dictionary itself rather than a copy, so a caller that
        /// adds or removes entries changes the map that this context uses.
        /// </summary>
        public Dictionary<Properties, Func<string>> FormattedPropertiesMap
        {
            get => formattedPropertyGetters;
            private set => formattedPropertyGetters = value;
        }

        public Dictionary<Properties, Func<object>> PropertiesMap
        {
            get => propertyGetters;
            private set => propertyGetters = value;
        }

        /// <summary>
        /// These static aliases return the same shared collections to every StrategyContext
        /// instance.
        /// </summary>
        public static Dictionary<Properties, string> PropertiesHeaders => ColumnHeaders;
        public static Dictionary<Properties, string> PropertiesTooltips => ColumnTooltips;

        public static List<Properties> CurrencyProperties => SpecialColumnKeys;

        public static PropertyCategory<Properties> Categories => categoriesCache;

        /// <summary>
        /// Lock-free subscription: read the current delegate, build a combined one, and publish it
        /// with CompareExchange only if the field still holds the value that was read. If another
        /// thread changed the field in between, CompareExchange returns that newer value, which
        /// differs from previous, so the loop retries on top of it and no subscription is lost.
        /// </summary>
        public static event EventHandler OnBeforeStrategySave
        {
            add
            {
                EventHandler current = beforeSaveHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref beforeSaveHandler, combined, previous);
                }
                while(current != previous);
            }
            // Same compare-and-swap loop as add. Delegate.Remove returns the list unchanged when
            // the handler is absent, and returns null when the last handler is removed.
            remove
            {
                EventHandler current = beforeSaveHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref beforeSaveHandler, reduced, previous);
                }
                while(current != previous);
            }
        }

        /// <summary>
        /// Identical lock-free pattern, applied to a separate backing field so before-save and
        /// after-save subscribers never mix.
        /// </summary>
        public static event EventHandler OnAfterStrategySave
        {
            add
            {
                EventHandler current = afterSaveHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref afterSaveHandler, combined, previous);
                }
                while(current != previous);
            }
            remove
            {
                EventHandler current = afterSaveHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref afterSaveHandler, reduced, previous);
                }
                while(current != previous);
            }
        }

        /// <summary>
        /// Forwards directly to LoadExtensionData.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RefreshExtensionData()
            =>LoadExtensionData();

        /// <summary>
        /// Rebuilds the cache that maps each extension's full type name to the bytes it reports.
        /// When Extensions is null the method returns before touching extensionData, so any
        /// previously cached data stays as it was.
        /// </summary>
        private void LoadExtensionData()
        {
            if(Extensions == null)
                return;

            // The existing dictionary is cleared and reused when present, so references already
            // held to it see the refreshed contents.
            if(extensionData == null)
                extensionData = new Dictionary<string, List<byte>>();
            else
                extensionData.Clear();

            foreach(StrategyExtension extension in Extensions)
            {
                // Keys are type names, so when two extensions share a type, only the first one's
                // data is stored and the second is skipped.
                string key = extension.GetType().FullName;
                if(!extensionData.ContainsKey(key))
                    extensionData.Add(key, extension.GetExtensionData());
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ResetState()
            =>InitializeDefaults();

        /// <summary>
        /// Puts a context back to a blank state: a closed strategy with an empty Guid, no Monte
        /// Carlo simulation, no pending actions, and empty equity and daily-value series.
        /// </summary>
        private void InitializeDefaults()
        {
            // New lock objects are created here, so code still holding the previous lock objects
            // no longer synchronizes with code that uses these.
            simulationParameters.lockHandle = new object();
            SetCanAutoExecute(true);
            MontecarloSimulation = null;
            fullRecalcNeeded = false;
            LastRecalTimeMSec = 0d;
            simulationParameters.isSuspended = false;
            simulationParameters.pendingActions = new List<Action>();
            MissingConditionList = new List<string>();
            simulationParameters.dailyValues = new ConcurrentDictionary<DateTime, double>();
            WhatIfPlan = new WhatIfPlan();
            WhatIfPlanWithSnapshots = new WhatIfPlanSnapshots();
            ChainViewSettings = new ChainViewSettings();
            // The profit/loss price reverts to MEDIAN whenever the state is reset.
            profitLossPrice = ProfitLossPrice.MEDIAN;
            extensionData = new Dictionary<string, List<byte>>();
            RealizedEquityPoints_AssetCurrency = new ConcurrentDictionary<DateTime, double>();
            RealizedEquityPoints = new ConcurrentDictionary<DateTime, double>();
            isClosed = true;
            StrategyId = Guid.Empty;
            simulationParameters.syncRoot = new object();
            // BaseRealized starts as NaN rather than 0, so any arithmetic with it yields NaN until
            // a real value is assigned.
            BaseRealized = double.NaN;
            // Runs last, after extensionData and every other collection have been recreated.
            RegisterExtensions();
        }

        /// <summary>
        /// Passes the flag through unchanged to InitializeStrategy.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void SetRecalcFlag(bool flag)
            =>InitializeStrategy(flag);
    }
}
