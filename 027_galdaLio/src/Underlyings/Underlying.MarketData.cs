/*
 * Adds market-data helpers to the partial Underlying class: choosing a trading class for an
 * expiry, offsetting and clamping an option's implied volatility, and running parametric
 * acquisitions over the option chain. Both acquisition methods build a
 * TheoreticalParametricAcquisitionSettings from the caller's selected trading classes, expiries
 * and strikes plus the underlying's rates and historical data. Each picks its put-call parity
 * callback from the strategy's moneyness mode. The curve method hands the settings to an overload
 * that produces the surfaces. The open-interest method runs the acquisition itself against a chain
 * read under syncLock and, when surfaces result, saves open interest and refreshes the listed and
 * pending options.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using zalneBex;
using galdaLio.Options;
using galdaLio.Resources;
using galdaLio.Strategies;
using beeTheoreticals;
using DataFeed;
using Loader;

namespace galdaLio.Underlyings
{
    public partial class Underlying
        : Security
    {
        #region methods

        /// <summary>
        /// Returns empty when no chain is loaded. Otherwise it collects the distinct trading
        /// classes of live options at this expiry, counting a null class as empty. If none is
        /// found, the chain's default name is returned. If exactly one is found, it wins even over
        /// the default. If several are found, the default is kept when it is among them, else the
        /// first in HashSet order, which is not defined.
        /// </summary>
        public string GetTradingClassAtExpiry(
            DateTime expiry)
        {
            if (optionChain == null)
                return string.Empty;

            var symbol = GreeksSnapshot.GetDefaultTradingClassName(optionChain, 910, 'ϯ') as string;

            // If there is only one trading class, this overrides the above value
            var hsTc = new HashSet<string>();
            foreach (var opn in OptionList)
            {
                if (opn == null || opn.IsDisposed) continue;

                // The expiry match is exact DateTime equality, so a time-of-day part on either
                // value excludes the option.
                if (opn.ExpiryDate != expiry) continue;

                var tc = opn.TradingClass;
                if (string.IsNullOrEmpty(tc)) tc = string.Empty;

                hsTc.Add(tc);
            }

            if (hsTc.Count < 1)
                return symbol;

            if (hsTc.Count == 1)
                return (hsTc.First());

            if (hsTc.Contains(symbol))
                return symbol;

            return (hsTc.First());
        }

        /// <summary>
        /// Adds the current pricing-state offset to the raw value from GetOptionVolatility2 and
        /// clamps the result to the range 0.2 to 1000. For example, a raw 25 with an offset of -30
        /// gives -5, which is returned as 0.2.
        /// </summary>
        public double GetOptionVolatility(
            OptionSeries type,
            string tradingClass,
            DateTime expiryDate,
            DateTime analysisDate,
            Double strike)
        {
            Double iv = GetOptionVolatility2(type, tradingClass, expiryDate, analysisDate, strike);

            double offset = PricingState.CurrentValue;
            // Offsets that are NaN, infinite or within double.Epsilon of zero are ignored, so the
            // raw value passes through unchanged.
            if (!double.IsNaN(offset) && !double.IsInfinity(offset) && Math.Abs(offset) > double.Epsilon)
                iv += offset;

            if (iv < 0.2)
                iv = 0.2;

            if (iv > 1000)
                iv = 1000;

            return iv;
        }

        /// <summary>
        /// Wraps the caller's selection into settings whose flags start at zero, then delegates to
        /// the settings-based overload, which fills outSurfaces and supplies the result.
        /// </summary>
        public bool GetParametricVolatilityCurvesFromMarket(
            ConcurrentDictionary<string, HashSet<DateTime>> selectedTradingClassesAndExpiries,
            int selectedStrikes,
            List<double> customStrikes,
            Action<string, int, int, int> notifySink,
            CancellationTokenSource ctsCancel,
            out TheoreticalSurfacesCollection outSurfaces,
            bool ignoreMinNumExpiries = false,
            bool ignoreMinNumStrikes = false)
        {
            // A missing strategy or missing settings yields the enum's default value, which the
            // switch below maps like any other mode.
            var moneynessMode = this.Strategy?.Settings?.MoneynessMode ?? default;

            var parms = new TheoreticalParametricAcquisitionSettings
            {
                SelectedTradingClassesAndExpiries = selectedTradingClassesAndExpiries,
                SelectedNumStrikes = selectedStrikes,
                CustomStrikes = customStrikes,
                CtsCancel = ctsCancel,
                Flags = 0,
                DailySeries = HistoricalData,
                UnderlyingRiskFreeRate = RiskFreeRate,
                UnderlyingForeignRiskFreeRate = ForeignRiskFreeRate,
            };

            // Put-call parity and theoretical dividends each get their own moneyness pricer. Every
            // other mode uses the no-calculator price.
            switch (moneynessMode)
            {
                case StrategyMoneynessMode.PUT_CALL_PARITY:
                    parms.GetPutCallParityFunction = GetPutCallParityValue;
                    break;

                case StrategyMoneynessMode.THEORETICAL_DIVIDENDS:
                    parms.GetPutCallParityFunction = GetTheoreticalDividendsPrice;
                    break;

                default:
                    parms.GetPutCallParityFunction = GetMoneynessPriceNoCalculator;
                    break;
            }

            // Each optional flag is OR-ed onto the zero start value, so both can be set together.
            if (ignoreMinNumExpiries)
                parms.Flags |= TheoreticalParametricAcquisitionFlags.IgnoreMinNumExpiries;

            if (ignoreMinNumStrikes)
                parms.Flags |= TheoreticalParametricAcquisitionFlags.IgnoreMinNumStrikes;

            return GetParametricVolatilityCurvesFromMarket(parms, notifySink, ctsCancel, out outSurfaces);
        }

        /// <summary>
        /// Runs a market-mode acquisition over a snapshot of the chain and returns true only if it
        /// yields at least one surface. Any exception is logged and turned into false.
        /// </summary>
        public bool GetOpenInterestFromMarket(
            ConcurrentDictionary<string, HashSet<DateTime>> selectedTradingClassesAndExpiries,
            int selectedStrikes,
            List<double> customStrikes,
            Action<string, int, int, int> notifySink,
            CancellationTokenSource ctsCancel)
        {
            var ret = default(bool);

            try
            {
                Stopwatch swTimer = new Stopwatch();
                OptionChain chain = default(OptionChain);

                swTimer.Start();

                double volatility = this.HistoricalVolatility;

                // The reference is copied under syncLock, so the run works with one chain even if
                // the field is replaced meanwhile. The chain object itself is used outside the
                // lock.
                lock (syncLock)
                {
                    chain = optionChain;
                }

                if (chain != null)
                {
                    Action<string, int, int, int> sink = (tc, units, completed, total) =>
                    {
                        notifySink(tc, units, completed, total);
                    };

                    // The last price is fetched again on every call, not taken from lastPrice
                    // below.
                    Func<string, DateTime, double> fPnl = (tc, ed) =>
                    {
                        // The net price of each trading class and expiry, as the other acquisitions take it.
                        return this.GetNetPrice(DateTime.Today, tc, ed, GetProfitLossPrice(ProfitLossPrice.LAST));
                    };

                    // This value is captured once and used both as the acquisition's current price
                    // and when saving open interest.
                    double lastPrice = this.GetProfitLossPrice();
                    StrategyMoneynessMode moneynessMode = Strategy?.Settings?.MoneynessMode ?? default;

                    // Unlike the curve method, this fills the symbol, chain, price, base
                    // volatility and callbacks directly. It always sets both ignore flags together
                    // with MARKET.
                    TheoreticalParametricAcquisitionSettings parms = new TheoreticalParametricAcquisitionSettings
                    {
                        UnderlyingSymbol = this.Symbol,
                        UnderlyingRiskFreeRate = this.RiskFreeRate,
                        UnderlyingForeignRiskFreeRate = this.ForeignRiskFreeRate,
                        SelectedTradingClassesAndExpiries = selectedTradingClassesAndExpiries,
                        SelectedNumStrikes = selectedStrikes,
                        CustomStrikes = customStrikes,
                        Chain = chain,
                        CurrentLastPrice = lastPrice,
                        BaseVolatility = volatility,
                        GetNetPriceFunction = fPnl,
                        NotificationCallback = sink,
                        CtsCancel = ctsCancel,
                        Flags = TheoreticalParametricAcquisitionFlags.IgnoreMinNumExpiries
                            | TheoreticalParametricAcquisitionFlags.IgnoreMinNumStrikes
                            | TheoreticalParametricAcquisitionFlags.MARKET,
                        DailySeries = this.HistoricalData,
                    };

                    switch (moneynessMode)
                    {
                        case StrategyMoneynessMode.PUT_CALL_PARITY:
                            parms.GetPutCallParityFunction = GetPutCallParityValue;
                            break;

                        case StrategyMoneynessMode.THEORETICAL_DIVIDENDS:
                            parms.GetPutCallParityFunction = GetTheoreticalDividendsPrice;
                            break;

                        default:
                            parms.GetPutCallParityFunction = GetMoneynessPriceNoCalculator;
                            break;
                    }

                    // Results are read from Surfaces straight after construction; no separate run
                    // call is made here.
                    TheoreticalParametricAcquisition paql =
                        new TheoreticalParametricAcquisition(parms);

                    // Open interest is recorded and refreshed only when at least one surface was
                    // produced; otherwise the method returns false without touching the options.
                    if (paql != null
                        && paql.Surfaces != null
                        && paql.Surfaces.Surfaces.Count > 0)
                    {
                        // The snapshot is stamped with the local current time and the earlier
                        // price. Afterwards every option in both lists reloads its open interest.
                        global::DataFeed.OpenInterest.SaveOpenInterest(m_symbol, chain, DateTime.Now, lastPrice);

                        foreach (Option option in OptionList)
                        {
                            option.UpdateOpenInterest();
                        }

                        foreach (Option option in PendingOptions)
                        {
                            option.UpdateOpenInterest();
                        }

                        ret = true;
                    }
                }

                // Elapsed seconds are rounded to a whole number for the message. This log is
                // written whether or not a chain existed or surfaces were produced.
                Logger.Iceberg.Debug(
                    string.Format(ResourceAlerts.GetString("UpdateDatasetTimer"),
                        (int)Math.Round(swTimer.Elapsed.TotalSeconds),
                        this.Name));
            }
            catch (Exception ex)
            {
                // The error is logged rather than rethrown, so callers see only the false result.
                Logger.Iceberg.Error(ex);
                return false;
            }

            return ret;
        }

        #endregion
    }
}
