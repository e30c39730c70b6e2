/*
 * Both methods take the underlying's option chain under syncLock, build
 * TheoreticalParametricAcquisitionSettings with callbacks for net price, notifications and
 * cancellation, and run a TheoreticalParametricAcquisition on it. The first fills settings passed
 * in by the caller and starts from surfaces loaded from storage. When surfaces are acquired, it
 * keeps them in theoreticalSurfaces, names them and saves them. The second builds its own settings
 * from selected trading classes, expiries and strikes, picks a put-call parity function from the
 * strategy's moneyness mode, and keeps no surfaces. Whenever acquisition yields surfaces, both
 * save open interest for the chain and refresh it on the options in OptionList and PendingOptions.
 */
using DataFeed;
using System;
using System.Numerics;
using galdaLio.Options;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using galdaLio.Strategies;
using renlaVel;
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Portfolio;
using beeTheoreticals;
using veltaNix;
using galdaLio.Resources;

namespace galdaLio.Underlyings
{
    public partial class Underlying : Security
    {
        /// <summary>
        /// Returns true only when at least one acquired surface entry has a non-null value. It
        /// returns false for null settings, a missing chain, no surfaces or any exception. The
        /// caller's settings object is changed in place.
        /// </summary>
        public bool GetParametricVolatilityCurvesFromMarket(TheoreticalParametricAcquisitionSettings settings, Action<string, int, int, int> notifySink, CancellationTokenSource ctsCancel, out TheoreticalSurfacesCollection outSurfaces)
        {
            bool ok = false;

            Stopwatch stopwatch;
            object chain;
            outSurfaces = null;

            try
            {
                // Returning here comes before the stopwatch starts, so no timing is logged for
                // null settings.
                if (settings == null) return false;

                stopwatch = new Stopwatch();
                stopwatch.Start();

                chain = null;

                #region -> Requesting option chain from market...

                // HistoricalVolatility is read outside the lock. Only the chain reference is read
                // under syncLock, and the finally block exits the monitor only if Enter actually
                // took it.
                double historicalVolatility = HistoricalVolatility;
                object syncObject = syncLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(syncObject, ref lockTaken);
                    // Only the reference is taken under the lock; the chain object itself is used
                    // after the lock is released.
                    chain = optionChain;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncObject);
                    }
                }

                #endregion

                // If acquisition produces no surfaces, the caller receives these loaded surfaces,
                // even when the method returns false.
                LoadVolatilitySurfaces(out outSurfaces);

                int acquiredPoints = 0;
                int totalPoints = 0;

                // Each incoming message is used as a format string with the underlying symbol as
                // argument {0}. For example, "Loading {0}" becomes "Loading " followed by Symbol.
                Action<string, int, int, int> notificationCallback = (message, id, type, flags) => notifySink(String.Format(message, Symbol), id, type, flags);

                Func<string, DateTime, double> getNetPriceFunction = (symbol, expiration) =>
                {
                    // The net price as of today, from the last price (as NetPriceProvider).
                    return this.GetNetPrice(DateTime.Today, symbol, expiration, GetProfitLossPrice(ProfitLossPrice.LAST));
                };

                // Dividends are looked up by expiry date through GetDividendsForDate.
                var getDividendsFunction = new Func<string, DateTime, Dividends>((symbol, expiry) => { return this.GetDividendsForDate(expiry); });

                if (chain != null)
                {
                    // The MEDIAN price serves as the current price and is also the price saved
                    // with open interest, while net prices use LAST.
                    var closePrice = GetProfitLossPrice(ProfitLossPrice.MEDIAN);

                    settings.UnderlyingSymbol = Symbol;
                    // The as cast yields null when optionChain is not an OptionChain, and the
                    // settings then carry a null chain.
                    settings.Chain = chain as OptionChain;
                    settings.CurrentLastPrice = closePrice;
                    settings.BaseVolatility = historicalVolatility;
                    settings.GetNetPriceFunction = getNetPriceFunction;
                    settings.GetDividendsFunction = getDividendsFunction;
                    settings.NotificationCallback = notificationCallback;
                    settings.CtsCancel = ctsCancel;

                    // Surfaces is read right after construction with no other call, so the
                    // constructed object exposes its result at once.
                    var acquisition = new TheoreticalParametricAcquisition(settings);
                    if (acquisition.Surfaces != null)
                    {
                        if (acquisition.Surfaces.Surfaces.Count > 0)
                        {
                            outSurfaces = acquisition.Surfaces;
                            // The field and outSurfaces refer to the same collection, so the
                            // naming and saving below also apply to the stored field.
                            theoreticalSurfaces = acquisition.Surfaces;

                            outSurfaces.SetSurfacesName(m_name, DateTime.Now);

                            // ok turns true at the first entry with a non-null value. A null Item1
                            // or Item2 is skipped on its own, without skipping the other.
                            foreach (var surface in acquisition.Surfaces.Surfaces)
                            {
                                if (surface.Value != null)
                                {
                                    if (surface.Value.Item1 != null)
                                    {
                                        surface.Value.Item1.ValidAcquiredPoints = acquiredPoints;
                                        surface.Value.Item1.AcquiredPoints = totalPoints;
                                    }

                                    if (surface.Value.Item2 != null)
                                    {
                                        surface.Value.Item2.ValidAcquiredPoints = acquiredPoints;
                                        surface.Value.Item2.AcquiredPoints = totalPoints;
                                    }

                                    ok = true;
                                }
                            }

                            // Saving and the open-interest refresh depend only on Count being
                            // above zero, not on ok.
                            SaveVolatilitySurfaces(outSurfaces);

                            // Open interest is saved first, and then every option in both lists is
                            // told to update its own open interest.
                            global::DataFeed.OpenInterest.SaveOpenInterest(m_symbol, chain as OptionChain, DateTime.Now, closePrice);

                            foreach (Option option in OptionList)
                            {
                                option.UpdateOpenInterest();
                            }

                            foreach (Option opt in PendingOptions)
                            {
                                opt.UpdateOpenInterest();
                            }
                        }
                    }
                }

                // Elapsed time is rounded to whole seconds, so 2.6 seconds logs as 3.
                Logger.Iceberg.Debug(string.Format("Parametric acquisition expensed in {0} seconds for {1}.", (int)Math.Round(stopwatch.Elapsed.TotalSeconds), Name));
            }
            catch (Exception ex)
            {
                // Any exception is logged and false is returned. outSurfaces may still hold the
                // surfaces loaded earlier.
                Logger.Iceberg.Error(ex);
                return false;
            }

            return ok;
        }

        /// <summary>
        /// Returns true when acquisition yields at least one surface. The surfaces themselves are
        /// neither stored nor saved, so the lasting effect is the open-interest save and refresh.
        /// </summary>
        public bool GetGammaExposureFromMarket(ConcurrentDictionary<string, HashSet<DateTime>> selectedTradingClassesAndExpiries, int selectedStrikes, List<double> customStrikes, Action<string, int, int, int> notifySink, CancellationTokenSource ctsCancel)
        {
            bool ok = false;

            Stopwatch stopwatch = null;
            object chain;

            try
            {
                stopwatch = new Stopwatch();
                stopwatch.Start();

                chain = null;

                #region -> Requesting option chain from market...

                double historicalVolatility = HistoricalVolatility;
                object syncObject = syncLock;
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(syncObject, ref lockTaken);
                    chain = optionChain;
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(syncObject);
                    }
                }

                #endregion

                Action<string, int, int, int> notificationCallback = (message, id, type, flags) => notifySink(String.Format(message, Symbol), id, type, flags);

                Func<string, DateTime, double> getNetPriceFunction = (symbol, expiration) =>
                {
                    return this.GetNetPrice(DateTime.Today, symbol, expiration, GetProfitLossPrice(ProfitLossPrice.LAST));
                };

                if (chain != null)
                {
                    var closePrice = GetProfitLossPrice(ProfitLossPrice.MEDIAN);

                    // If Strategy or its Settings is null, the enum's zero value is used and is
                    // matched like any other mode below.
                    var strategyMoneynessMode = Strategy?.Settings?.MoneynessMode ?? default(StrategyMoneynessMode);

                    // Unlike the first method, these settings carry risk-free rates, the caller's
                    // selections and HistoricalData, but no dividends function. The flags ask for
                    // Newton-Raphson implied-volatility solving with a binary-search fallback and
                    // for approximate expirations.
                    var settings = new TheoreticalParametricAcquisitionSettings()
                    {
                        UnderlyingSymbol = Symbol,
                        UnderlyingRiskFreeRate = RiskFreeRate,
                        UnderlyingForeignRiskFreeRate = ForeignRiskFreeRate,
                        SelectedTradingClassesAndExpiries = selectedTradingClassesAndExpiries,
                        SelectedNumStrikes = selectedStrikes,
                        CustomStrikes = customStrikes,
                        Chain = chain as OptionChain,
                        CurrentLastPrice = closePrice,
                        BaseVolatility = historicalVolatility,
                        GetNetPriceFunction = getNetPriceFunction,
                        NotificationCallback = notificationCallback,
                        CtsCancel = ctsCancel,
                        Flags = TheoreticalParametricAcquisitionFlags.SolveIVUsingNewtonRaphson | TheoreticalParametricAcquisitionFlags.SolveIVUsingNewtonRaphsonFallbackBinarySearch | TheoreticalParametricAcquisitionFlags.UseApproximateExpirations,
                        DailySeries = HistoricalData
                    };

                    // Any mode other than the two named ones falls through to
                    // GetMoneynessPriceNoCalculator.
                    if (strategyMoneynessMode == StrategyMoneynessMode.PUT_CALL_PARITY)
                    {
                        settings.GetPutCallParityFunction = new GetPutCallParityFunctionDelegate(GetPutCallParityValue);
                    }
                    else if (strategyMoneynessMode == StrategyMoneynessMode.THEORETICAL_DIVIDENDS)
                    {
                        settings.GetPutCallParityFunction = new GetPutCallParityFunctionDelegate(GetTheoreticalDividendsPrice);
                    }
                    else
                    {
                        settings.GetPutCallParityFunction = new GetPutCallParityFunctionDelegate(GetMoneynessPriceNoCalculator);
                    }

                    var acquisition = new TheoreticalParametricAcquisition(settings);
                    if (acquisition.Surfaces != null)
                    {
                        if (acquisition.Surfaces.Surfaces.Count > 0)
                        {
                            // Open interest is saved with the MEDIAN price taken above, before
                            // each option refreshes.
                            global::DataFeed.OpenInterest.SaveOpenInterest(m_symbol, chain as OptionChain, DateTime.Now, closePrice);

                            foreach (var option in OptionList)
                            {
                                option.UpdateOpenInterest();
                            }

                            foreach (var option in PendingOptions)
                            {
                                option.UpdateOpenInterest();
                            }

                            // Success is set only after the save and all option updates have
                            // completed without throwing.
                            ok = true;
                        }
                    }
                }

                // The same timing message as in the first method is logged, also in rounded whole
                // seconds.
                Logger.Iceberg.Debug(string.Format("Parametric acquisition expensed in {0} seconds for {1}.", (int)Math.Round(stopwatch.Elapsed.TotalSeconds), Name));
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
                // Any exception, including one thrown by an option's update, is logged and
                // reported as false.
                return false;
            }

            return ok;
        }
    }
}
