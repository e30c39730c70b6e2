/*
 * Builds per-day realized results and trade lists from the strategy's underlyings.
 * GetDailyRealized first walks each underlying's realized dividends, then the trades from
 * GetAllTrades. It merges dividend income, realized trade value and broker costs into one
 * DailyRealizedItem per calendar day. GetAllTrades flattens the trades of every non-disposed
 * underlying and sorts them by fill time, then by request time. GetAllNonFinalizedTrades gathers
 * pending trades from non-final underlyings and from their non-final futures, forwards and options
 * into one shared list. None of the three methods locks or changes UnderlyingList.
 */
using App.Trading;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns a new dictionary keyed by calendar day, with the time part dropped. Dividends
        /// are filed first, then trades. A day gets an entry only when at least one amount passes
        /// the filters below, so a null UnderlyingList and no trades give an empty dictionary.
        /// </summary>
        public ConcurrentDictionary<DateTime, DailyRealizedItem> GetDailyRealized()
        {
            var dailyRealizedPayoffs = new ConcurrentDictionary<DateTime, DailyRealizedItem>();

            if (this.UnderlyingList != null)
            {
                foreach (var secObj in this.UnderlyingList)
                {
                    if (secObj is Underlying)
                    {
                        // Disposed underlyings, and those without dividend data, are skipped
                        // rather than counted as zero income.
                        if (secObj.IsDisposed)
                        {
                            continue;
                        }

                        if (secObj.Dividends == null)
                        {
                            continue;
                        }

                        if (secObj.Dividends.RealizedDividends == null)
                        {
                            continue;
                        }

                        foreach (var realizedDividendObj in secObj.Dividends.RealizedDividends)
                        {
                            if(realizedDividendObj.Value == null)
                            {
                                continue;
                            }
                                
                            var valueInUnderlyingCurrency = realizedDividendObj.Value.GetCashFlow();
                        
                            // Non-finite cash flows (NaN or infinity) are dropped before the
                            // threshold test below.
                            if (!valueInUnderlyingCurrency.IsFinite())
                            {
                                continue;
                            }

                            // Only amounts whose TransformValue result exceeds double.Epsilon are
                            // kept. The untransformed cash flow is what gets stored and summed.
                            if (!(PersistentTradeList.TransformValue(valueInUnderlyingCurrency, 783, '\u0342') > double.Epsilon))
                            {
                                continue;
                            }

                            // This new item is used only when the day has no entry yet. Otherwise
                            // only divObj and the amount are merged into the existing item.
                            // Example: dividends of 5 and 3 on the same day give one entry with
                            // RealizedFromDividends 8 and two items in Dividends.
                            var dailyRealizedObj = new DailyRealizedItem
                            {
                                RealizedFromDividends = valueInUnderlyingCurrency
                            };

                            var divObj = DailyRealizedDividend.FromRegularDividend(secObj, realizedDividendObj.Value);
                            
                            dailyRealizedObj.Dividends.Add(divObj);

                            // The dividend is filed under its own date key with the time removed.
                            // An existing entry for that day gets the dividend appended and its amount added.
                            dailyRealizedPayoffs.AddOrUpdate(realizedDividendObj.Key.Date, dailyRealizedObj, (k, v) =>
                            {
                                v.Dividends.Add(divObj);
                                v.RealizedFromDividends += valueInUnderlyingCurrency;

                                return v;
                            });
                        }
                    }
                }
            }


            // Trades arrive sorted by FilledDateTime, then RequestDateTime, so each day's Trades
            // list is filled in that order.
            var trades = GetAllTrades();
            if (trades != null)
            {
                foreach (var tr in trades)
                {
                    // The source is a List<Trade>, so this check only drops null entries.
                    if (!(tr is Trade))
                    {
                        continue;
                    }

                    var dailyRealizedItem = new
                    {
                        Item = DailyRealizedTrade.FromRegularTrade(tr),
                        Date = tr.FilledDateTime
                    };
                    // A fill time of MinValue or MaxValue is treated as unset, and the trade is
                    // dated by its request time instead. The anonymous object is rebuilt because
                    // its properties are read-only.
                    if (dailyRealizedItem.Date == DateTime.MinValue ||
                        dailyRealizedItem.Date == DateTime.MaxValue)
                    {
                        dailyRealizedItem = new
                        {
                            Item = dailyRealizedItem.Item,
                            Date = tr.RequestDateTime
                        };
                    }

                    // Realized value and broker costs are filed independently under the same day
                    // key. A trade where both amounts pass the filters adds its DailyRealizedTrade
                    // to that day's Trades list twice, once for each amount.
                    var valueInUnderlyingCurrency = tr.Realized;

                    if (valueInUnderlyingCurrency.IsFinite())
                    {
                        if (PersistentTradeList.TransformValue(valueInUnderlyingCurrency, 375, '\u013A') > double.Epsilon)
                        {
                            var payoffItem = new
                            {
                                Item = new DailyRealizedItem
                                {
                                    RealizedFromTrades = valueInUnderlyingCurrency
                                }
                            };

                            payoffItem.Item.Trades.Add(dailyRealizedItem.Item);

                            // When the date already has an entry, the trade is appended to that
                            // entry's list and its realized value added. The new item is discarded.
                            dailyRealizedPayoffs.AddOrUpdate(dailyRealizedItem.Date.Date, payoffItem.Item, (k, v) =>
                            {
                                v.Trades.Add(payoffItem.Item.Trades[0]);
                                v.RealizedFromTrades += valueInUnderlyingCurrency;

                                return v;
                            });
                        }
                    }

                    // A trade with no qualifying realized value can still create a day entry
                    // through its broker costs alone.
                    var brokerCosts = tr.BrokerCosts;

                    if (brokerCosts.IsFinite())
                    {
                        if (PersistentTradeList.TransformValue(brokerCosts, 676, '\u02E9') > double.Epsilon)
                        {
                            var brokerCostsItem = new
                            {
                                Item = new DailyRealizedItem()
                                {
                                    BrokerCosts = brokerCosts
                                }
                            };

                            brokerCostsItem.Item.Trades.Add(dailyRealizedItem.Item);

                            // Costs merge the same way as realized values. Example: costs of 1.5
                            // and 2 on one day give BrokerCosts 3.5.
                            dailyRealizedPayoffs.AddOrUpdate(dailyRealizedItem.Date.Date, brokerCostsItem.Item, (k, v) =>
                            {
                                v.Trades.Add(brokerCostsItem.Item.Trades[0]);
                                v.BrokerCosts += brokerCosts;

                                return v;
                            });
                        }
                    }
                }
            }
            return dailyRealizedPayoffs;
        }

        /// <summary>
        /// The changePrices flag is passed unchanged to every GetAllPendingTrades call.
        /// </summary>
        public List<Trade> GetAllNonFinalizedTrades(bool changePrices = false)
        {
            var trades = new List<Trade>();

            try
            {
                // The Where filter copies the non-final underlyings into a new list before the
                // walk, so the loops iterate that copy rather than UnderlyingList itself. The
                // futures, forwards and options lists below are built the same way.
                var underlyingsCloned = new List<Underlying>();

                if (this.UnderlyingList != null)
                {
                    underlyingsCloned.AddRange(this.UnderlyingList.Where(x => !x.IsFinal));
                }

                foreach (var pair in underlyingsCloned)
                {
                    // With a List<Underlying> source, the is check only skips null entries.
                    if (pair is Underlying)
                    {
                        if (pair.IsDisposed)
                            continue;

                        if (pair.Trades == null)
                            continue;

                        // Every call receives the same list by reference, and that list is what
                        // the method returns. For each underlying, its own trades are collected
                        // first, then those of its futures, forwards and options, in that order.
                        pair.Trades.GetAllPendingTrades(ref trades, false, changePrices);

                        var underlyingFutures = new List<UnderlyingFuture>();
                        if (pair.Futures != null)
                        {
                            underlyingFutures.AddRange(pair.Futures.Where(x => !x.IsFinal));
                        }

                        foreach (var uFutureObj in underlyingFutures)
                        {
                            if (uFutureObj is UnderlyingFuture)
                            {
                                if (uFutureObj.IsDisposed)
                                    continue;

                                if (uFutureObj.Trades != null)
                                {
                                    uFutureObj.Trades.GetAllPendingTrades(ref trades, false, changePrices);
                                }
                            }
                        }

                        var underlyingForCloned = new List<UnderlyingForward>();

                        if (pair.Forwards != null)
                        {
                            underlyingForCloned.AddRange(pair.Forwards.Where(x => !x.IsFinal));
                        }

                        foreach (var uForwardObj in underlyingForCloned)
                        {
                            if (uForwardObj is UnderlyingForward)
                            {
                                if (uForwardObj.IsDisposed)
                                    continue;

                                if (uForwardObj.Trades != null)
                                {
                                    uForwardObj.Trades.GetAllPendingTrades(ref trades, false, changePrices);
                                }
                            }
                        }

                        var optionsCloned = new List<Option>();

                        if (pair.Options != null)
                        {
                            optionsCloned.AddRange(pair.Options.Where(x => !x.IsFinal));
                        }

                        foreach (var oObj in optionsCloned)
                        {
                            // Null options are skipped here explicitly. The futures and forwards
                            // loops get the same effect from their is checks.
                            if (oObj == null)
                                continue;

                            if (oObj.IsDisposed)
                                continue;

                            if (oObj.Trades != null)
                            {
                                oObj.Trades.GetAllPendingTrades(ref trades, false, changePrices);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Any exception ends the walk. It is logged, and the list as it stands is returned
                // instead of the exception propagating.
                galdaLio.GammaScalping.LogException<Logger, Exception>(OptionBinomialAmericanCall.GetIcebergLogger('\u0166', '\u0158'), ex, 712, '\u0282');
            }

            return trades;
        }

        /// <summary>
        /// Returns an empty list, never null, when UnderlyingList is null. Disposed underlyings
        /// contribute nothing.
        /// </summary>
        public List<Trade> GetAllTrades()
        {
            var trades = new List<Trade>();
            
            if(this.UnderlyingList == null)
            {
                return trades;
            }
            
            foreach (var pair in this.UnderlyingList)
            {
                if (pair is Underlying)
                {
                    if (pair.IsDisposed)
                        continue;

                    trades.AddRange(pair.GetAllTrades());
                }
            }

            // OrderBy is stable, so trades with equal fill and request times keep the order of the
            // underlyings they came from. Example: two trades filled at the same time, requested
            // at 10:00 and 09:00, come out with the 09:00 request first.
            return trades.OrderBy(x => x.FilledDateTime).ThenBy(x => x.RequestDateTime).ToList();
        }
    }
}
