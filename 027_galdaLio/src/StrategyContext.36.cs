/*
 * Supplies currency symbols and formatted currency strings for strategy properties, keeps a
 * per-type map of extension data, and resets the strategy's working state. The settings object
 * holds the main security, the main underlying, the extension data map and the locks, and these
 * methods share it. Static accessors expose the property metadata tables. Two static save events
 * use lock-free delegate updates so that handlers can subscribe from any thread.
 */
using calneVo;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns the currency symbol to show next to a property's value. The default comes from
        /// the main underlying, and the main security's symbol replaces it only for the listed
        /// money and Greek properties, and only when an exchange mode is active.
        /// </summary>
        public string GetPropertyCurrencySymbol(Properties property)
        {
            // The default is the main underlying's symbol if one is set, otherwise a decoded
            // constant string. With no main underlying, every return path goes through this
            // fallback, unless the switch below overrides it.
            string result = settings._mainUnderlying != null
                ? settings._mainUnderlying.CurrencySymbol
                : WarrantCall.DecodeString(638908210, 4, null);

            // With no main security, or with ExchangeMode.None, no conversion applies, so every
            // property gets the default symbol.
            if (settings._mainSecurity == null || settings._mainSecurity.ExchangeMode == ExchangeMode.None)
                return result;

            // The switch only chooses whether to overwrite the default. Properties absent from
            // both groups land in default and keep the underlying-based symbol.
            switch (property)
            {
                // These are strategy-level amounts and sensitivities, which are expressed in the
                // main security's currency when an exchange mode is set. For example, Delta with a
                // non-None mode returns the main security's symbol.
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
                case Properties.CurrentExchageRate:
                case Properties.AtNowPercentOnMaxRisk:
                case Properties.Expectancy:
                case Properties.UnderlyingsTotalAmount:
                case Properties.OptionsTotalAmount:
                    result = settings._mainSecurity.CurrencySymbol;
                    break;
                // Asset-currency variants and price-based properties stay in the underlying's
                // currency. For example, MainUnderlyingPrice returns the same symbol as the
                // fallback above.
                case Properties.MainUnderlyingPrice:
                case Properties.NotionalDelta_AssetCurrency:
                case Properties.TotalAmount_AssetCurrency:
                case Properties.MontecarloMaxRiskChange_AssetCurrency:
                case Properties.MontecarloMaxProfitChange_AssetCurrency:
                case Properties.Commitment_Long_AssetCurrency:
                case Properties.Commitment_Short_AssetCurrency:
                case Properties.ValueAtRisk_Long_AssetCurrency:
                case Properties.ValueAtRisk_Short_AssetCurrency:
                case Properties.DailyPriceChange:
                case Properties.DailyPriceChangePercent:
                case Properties.UserDefinedMainUnderlyingSymbol:
                case Properties.Expectancy_AssetCurrency:
                case Properties.UnderlyingsTotalAmount_AssetCurrency:
                case Properties.UnderlyingsUnRealizedPercent:
                case Properties.UnderlyingsUnRealizedPercent_AssetCurrency:
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// Formats an amount with the strategy's CurrencySymbol. The main security's own formatting
        /// is used when one is set, and the generic amount formatter is used otherwise.
        /// </summary>
        public string GetStrategyCurrencyString(double v)
        {
            string result;
            // No main security is set, so the generic formatter gets the fixed separator character
            // and format code.
            if (settings._mainSecurity == null)
                result = PortfolioSimulationParameters.FormatAmount<string>(v, CurrencySymbol, '·', 141);
            else
                result = settings._mainSecurity.GetCurrencyString(v, CurrencySymbol);

            return result;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void RebuildExtensions()
        {
            RebuildExtensionDataCore();
        }

        /// <summary>
        /// Rebuilds the map from extension type name to serialized extension data. It is called
        /// through RebuildExtensions.
        /// </summary>
        private void RebuildExtensionDataCore()
        {
            // When extensions is null, the existing map is left exactly as it was, so any earlier
            // data stays in place.
            if (extensions != null)
            {
                if (settings._mapNewExtensionsData == null)
                    settings._mapNewExtensionsData = new Dictionary<string, List<byte>>();
                // The map is cleared before refilling, so data from extensions that are no longer
                // present is dropped.
                settings._mapNewExtensionsData.Clear();

                foreach (var x in extensions)
                {
                    // The runtime type's full name is the key, so each extension type holds at
                    // most one entry.
                    string y = x.GetType().FullName;
                    // When two extensions share a type, the first one enumerated wins. For
                    // example, with extensions [A1, A2, B], both A1 and A2 map to A's name, so
                    // only A1's data is stored and the map ends with two entries.
                    if (settings._mapNewExtensionsData.ContainsKey(y)) continue;
                    settings._mapNewExtensionsData.Add(y, x.GetExtensionData());
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ResetState()
        {
            InitializeState();
        }

        /// <summary>
        /// Puts every field back to its default for a fresh strategy. It creates new locks,
        /// collections and what-if plans, clears the identity and the seed, and finishes by
        /// initializing extensions.
        /// </summary>
        private void InitializeState()
        {
            {
                // A new lock object is created here, and the calculation lock is created further
                // down.
                settings._stateLock = new object();
                SetActiveFlag(true);
                // An empty Guid means no profile is assigned.
                profileId = Guid.Empty;
                Labels = new List<string>();
                pendingActions = new List<Action>();
                // The strategy is marked not initialized, and both the active flag and _active are
                // set to true.
                isInitialized = false;
                monteCarloSeed = 0;
                simulation = null;
                settings._isCalculating = false;

                // New concurrent dictionaries keyed by date are created for the price history and
                // the margin histograms, replacing any earlier ones.
                priceHistory = new ConcurrentDictionary<DateTime, double>();
                settings._whatIfPlan = new WhatIf.WhatIfPlan();
                whatIfSnapshots = new WhatIf.WhatIfPlanSnapshots();
                chainView = new ChainViewSettings();
                profitLossPrice = DataFeed.ProfitLossPrice.X50;
                // The extension data map starts empty. RebuildExtensionDataCore fills it later
                // from the extensions.
                settings._mapNewExtensionsData = new Dictionary<string, List<byte>>();

                settings._optionsTheoreticalMarginHistogram = new ConcurrentDictionary<DateTime, double>();
                settings._expectedMarginBacktestHistogram = new ConcurrentDictionary<DateTime, double>();
                settings._active = true;

                settings._calculationLock = new object();
                // NaN marks the profit/loss price as not yet computed.
                settings._profitLossPrice = double.NaN;
                // InitializeExtensions runs last, after the settings and the extension data map
                // already exist.
                InitializeExtensions();
            }
        }

        /// <summary>
        /// Delegates to InitializeStrategy.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void ReleaseState()
        {
            InitializeStrategy();
        }

        /// <summary>
        /// These getters return the cached instance and static maps themselves, not copies.
        /// </summary>
        public Dictionary<Properties, Func<string>> FormattedPropertiesMap => formattedPropertiesCache;
        public Dictionary<Properties, Func<object>> PropertiesMap => propertyGetters;
        public static Dictionary<Properties, string> PropertiesHeaders => PropertyNames;
        public static Dictionary<Properties, string> PropertiesTooltips => propertyTooltips;

        /// <summary>
        /// This static list holds the properties that carry a currency value.
        /// </summary>
        public static List<Properties> CurrencyProperties => currencyProperties;

        public static PropertyCategory<Properties> Categories => categories;

        /// <summary>
        /// The custom accessors replace the default field-like event implementation with a
        /// compare-and-swap loop on savingHandler.
        /// </summary>
        public static event EventHandler OnBeforeStrategySave
        {
            add
            {
                // The loop reads the current delegate, builds the combined delegate, and publishes
                // it only if savingHandler has not changed in the meantime. If another thread
                // subscribed in between, CompareExchange returns that newer value, and the loop
                // retries from it so neither subscription is lost.
                EventHandler current = savingHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref savingHandler, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                // Removal uses the same retry pattern. If the handler is not subscribed,
                // Delegate.Remove returns the list unchanged, and the swap simply stores the same
                // value.
                EventHandler current = savingHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref savingHandler, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// OnAfterStrategySave mirrors OnBeforeStrategySave, but its lock-free add and remove
        /// operate on savedHandler.
        /// </summary>
        public static event EventHandler OnAfterStrategySave
        {
            add
            {
                EventHandler current = savedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    var combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref savedHandler, combined, previous);
                }
                while (current != previous);
            }
            // This retry loop keeps concurrent unsubscriptions from overwriting each other's
            // removals.
            remove
            {
                EventHandler current = savedHandler;
                EventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref savedHandler, reduced, previous);
                }
                while (current != previous);
            }
        }
    }
}
