/*
 * Runs the context's strategy calculation over a list of securities in parallel and records its
 * outcome, fetches all trades into a payoff state once, and rebuilds the option-chain selections
 * that state needs from the held options, futures and forwards. RunParallelAnalysis shares one
 * StrategyCalculator across every parallel call and reads its flags only after all calls finish,
 * storing them in simulationParameters.isDirty and isComplete. The two payoff-state methods take
 * the state by ref but only change its members, never the reference itself. Every method logs
 * exceptions rather than throwing them.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;
using galdaLio.Options;
using galdaLio.Underlyings;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns the calculator's Flagged value, or false if the list is null or any exception is
        /// thrown.
        /// </summary>
        private bool RunParallelAnalysis(IList<Security> securities, DateTime analysisDate)
        {
            var calculator = new StrategyCalculator();
            calculator.Owner = this;
            calculator.Timestamp = analysisDate;
            try
            {
                if (securities == null)
                {
                    return false;
                }
                // The time falls back in order: the passed analysisDate, then AtNowAnalysisDate,
                // then the current local time. For example, MinValue passed with AtNowAnalysisDate
                // also MinValue gives DateTime.Now.
                if (calculator.Timestamp == DateTime.MinValue)
                {
                    calculator.Timestamp = this.AtNowAnalysisDate;
                    if (calculator.Timestamp == DateTime.MinValue)
                    {
                        calculator.Timestamp = DateTime.Now;
                    }
                }
                // These starting values matter for an empty list: no calculation runs, so isDirty
                // becomes false and isComplete becomes true.
                calculator.Flagged = false;
                calculator.AnySession = false;
                calculator.AllSession = true;
                // The same calculator instance receives ApplyStrategyCalculation from many threads
                // at once. Parallel.ForEach blocks until every call ends, so the flags read below
                // are final.
                Parallel.ForEach(securities, security => calculator.ApplyStrategyCalculation(security));
                this.simulationParameters.isDirty = calculator.AnySession;
                isComplete = calculator.AllSession;
                return calculator.Flagged;
            }
            catch (Exception exc)
            {
                zalneBex.Logger.Iceberg.Error(exc);
                return false;
            }
        }
        /// <summary>
        /// Trades are fetched only when the state exists and has none yet, so later calls keep the
        /// first list. The revision becomes the trade count.
        /// </summary>
        private void CollectTrades(ref Loader.PayoffState state, IList<Security> securities)
        {
            try
            {
                if (state == null || state.Trades != null)
                {
                    return;
                }
                state.Trades = this.GetAllTrades();
                if (state.Trades != null)
                {
                    this.simulationParameters.revision = state.Trades.Count;
                }
            }
            catch (Exception exc)
            {
                OptionFutureBinomialCall.ResolveLogger('ω', 920).Error(exc);
            }
        }
        /// <summary>
        /// Does nothing unless the state and its ChainSelections list both exist.
        /// </summary>
        private void BuildOptionChainSelections(ref Loader.PayoffState state, Underlying underlying
            , IList<Security> securities)
        {
            try
            {
                if (state == null)
                {
                    return;
                }
                if (state.ChainSelections != null)
                {
                    state.ChainSelections.Clear();
                    var dateTimeSet = new HashSet<DateTime>();
                    var optionSelections = new HashSet<DataFeed.OptionChainTradingClassExpirySelection>();
                    var tradingClassExpiryDateDictionary = new ConcurrentDictionary<string //- trading class
                        , ConcurrentDictionary<DateTime //- expiry date
                        , int>>();
                    if (securities != null)
                    {
                        foreach (var s in securities)
                        {
                            {
                                // An option counts only when it is live, its trades are enabled
                                // and its quantity is nonzero. It adds its expiry to the
                                // distinct-date set, a selection, and a per-class expiry tally.
                                if (s is Option option
                                    && option.IsDisposed == false
                                    && option.Trades != null
                                    && option.Trades.Disabled == false
                                    && Math.Abs(option.Quantity) > double.Epsilon)
                                {
                                    dateTimeSet.Add(option.ExpiryDate);
                                    optionSelections.Add(new DataFeed.OptionChainTradingClassExpirySelection(option.TradingClass, option.ExpiryDate));
                                    // The tally is keyed by Symbol.TradingClass, while the
                                    // selection above uses option.TradingClass. Options without a
                                    // symbol class are left out of the pending list.
                                    var tradingClassKey = option.Symbol?.TradingClass;
                                    if (tradingClassKey != null)
                                    {
                                        // The outer call returns the existing inner dictionary for
                                        // a known class. The inner call starts a new expiry at 1
                                        // and increments it afterwards, so two options of class X
                                        // expiring on D leave X→{D:2}.
                                        tradingClassExpiryDateDictionary.AddOrUpdate(
                                            tradingClassKey
                                            , new ConcurrentDictionary<DateTime, int>()
                                            , (tradingClass, valueDictionary) => valueDictionary)
                                            .AddOrUpdate(option.ExpiryDate
                                                , 1
                                                , (expiryDate, value) => ++value);
                                    }
                                }
                                // Futures and forwards only add selections. They never affect the
                                // date set or the pending list, and they need a real expiry after
                                // 1970 and a nonzero quantity.
                                if (s is UnderlyingFuture future
                                    && future.IsDisposed == false
                                    && future.Trades != null
                                    && future.Trades.Disabled == false
                                    && future.ExpiryDate != DateTime.MinValue
                                    && future.ExpiryDate != DateTime.MaxValue)
                                {
                                    var dateTime = future.ExpiryDate;
                                    if (dateTime.Year > 1970 && Math.Abs(future.Quantity) > double.Epsilon)
                                    {
                                        optionSelections.Add(new DataFeed.OptionChainTradingClassExpirySelection(future.Symbol?.TradingClass, future.ExpiryDate));
                                    }
                                }
                                if (s is UnderlyingForward forward)
                                {
                                    if (forward.IsDisposed == false && forward.Trades != null
                                        && forward.Trades.Disabled == false
                                        && forward.ExpiryDate != DateTime.MinValue
                                        && forward.ExpiryDate != DateTime.MaxValue)
                                    {
                                        var dateTime = forward.ExpiryDate;
                                        if (dateTime.Year > 1970)
                                        {
                                            if (Math.Abs(forward.Quantity) > double.Epsilon)
                                            {
                                                optionSelections.Add(new DataFeed.OptionChainTradingClassExpirySelection(forward.Symbol?.TradingClass, forward.ExpiryDate));
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The hash set removes duplicate selections before they are added. Sort then
                    // orders them by the selection type's own comparison.
                    foreach (var selection in optionSelections)
                    {
                        state.ChainSelections.Add(selection);
                    }
                    state.ChainSelections.Sort();
                    // The tally counts are not read. Each distinct class and expiry pair becomes
                    // exactly one pending selection.
                    var lastTradingClassExpiryDates = new HashSet<DataFeed.OptionChainTradingClassExpirySelection>();
                    foreach (var classSet in tradingClassExpiryDateDictionary)
                    {
                        if (classSet.Value == null || classSet.Value.Count < 1)
                        {
                            continue;
                        }
                        foreach (var pair in classSet.Value)
                        {
                            lastTradingClassExpiryDates.Add(new DataFeed.OptionChainTradingClassExpirySelection(classSet.Key, pair.Key));
                        }
                    }
                    foreach (var t in lastTradingClassExpiryDates)
                    {
                        state.PendingChainSelections.Add(t);
                    }
                    state.PendingChainSelections.Sort();
                    // The put-call parity calculator receives the pending selections only when the
                    // moneyness mode asks for it and the underlying has such a calculator.
                    if (Settings != null && Settings.MoneynessMode.UseParityCalculator() == true)
                    {
                        if (underlying != null)
                        {
                            var exp = underlying.PutCallParityCalculator;
                            if (exp != null)
                            {
                                exp.AddSelections(state.PendingChainSelections);
                            }
                        }
                    }
                    // The state becomes active only when the counted options span at least two
                    // distinct expiry dates. Options all expiring on one date, or only futures and
                    // forwards, leave it inactive.
                    state.IsActive = dateTimeSet.Count > 1;
                }
            }
            catch (Exception exc)
            {
                zalneBex.Logger.Iceberg.Error(exc);
            }
        }
    }
}
