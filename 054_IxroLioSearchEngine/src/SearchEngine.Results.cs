/*
 * Evaluates one candidate strategy from a search: it builds a private background StrategyContext
 * around a copy of the dummy underlying, adds each result leg as an option or a future, sizes and
 * paper-trades the legs, then calculates the strategy. Legs on plain underlyings are swapped for
 * the liquid future chosen from m_futuresList. When the context passes the profit filter, its
 * payoff curve and properties are copied into the SearchResultStrategyInfo, the context is saved
 * to a numbered file in m_tempPath, and the info is appended under CS_CALC to
 * m_currentStrategyResults. Every exit, early or not, goes through the finally block, which
 * updates the shared counters.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Trades;
using galdaLio.Underlyings;
using DataFeed;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        #region Private Methods

        /// <summary>
        /// Exits early with no result when any leg check fails, but still decrements
        /// m_runningThreads and counts the calculation in the finally block.
        /// </summary>
        protected virtual void CalculateResults(SearchResultStrategyInfo info)
        {
            if (info == null)
                return;
            if ((m_dummyStrategy == null) || (m_dummyUnderlying == null))
                return;

            var calculationTag = "";
            var expiry = DateTime.MinValue;
            // Events and auto-calculation are off, so nothing recalculates until the explicit
            // Calculate calls below.
            var context = new StrategyContext();
            context.IsBackgroundContext = true;
            context.Settings.EventsEnabled = false;
            context.Settings.AutoCalculate = false;
            try
            {
                // The copy is made with fixed flags, and Bid, Ask and Last are then set from the
                // dummy underlying.
                var underlying = Underlying.CreateCopy(m_dummyUnderlying, true, true, false);
                if (underlying == null)
                    return;

                underlying.Bid = m_dummyUnderlying.Bid;
                underlying.Ask = m_dummyUnderlying.Ask;
                underlying.Last = m_dummyUnderlying.Last;
                context.AddSecurity(underlying);
                context.SetUserDefinedMainUnderlying(underlying);

                SymbolManagerConnector.CurrencyDescription strategyCurrency = null;
                // The underlying's currency is looked up only when a display currency is set; with
                // none, strategyCurrency stays null and the else branch disables conversion.
                if (!string.IsNullOrEmpty(DisplayCurrency))
                {
                    SymbolManagerConnector.Connection.currencies.TryGetValue(underlying.Symbol.CurrencyID,
                        out strategyCurrency);
                }

                // The context converts through the underlying only when the currency was found and
                // its name differs from DisplayCurrency.
                if (strategyCurrency != null && strategyCurrency.Name != DisplayCurrency)
                {
                    context.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.UNDERLYING;
                    context.MonetaryExchangeInfo.UnderlyingID = underlying.ID;
                    context.MonetaryExchangeInfo.ReciprocatePrice = false;
                    context.MonetaryExchangeInfo.ISOCurrencyCode = strategyCurrency.Name;
                }
                else
                {
                    context.MonetaryExchangeInfo.ExchangeMode = StrategyMonetaryExchangeMode.NONE;
                }

                foreach (var searchResultLeg in info.Legs)
                {
                    // A leg that is not a SearchResultLeg, has no symbol or has zero quantity ends
                    // the evaluation here with no result.
                    if (searchResultLeg is not SearchResultLeg leg || leg.Symbol == null || leg.Quantity == 0)
                        return;
                    if (leg.LegType is SecurityType.OPTION_BLACKSCHOLES_PUT or SecurityType.OPTION_BLACKSCHOLES_CALL)
                    {
                        // After this loop, expiry holds the latest expiry of all option legs, or
                        // DateTime.MinValue when no leg is an option, so then every future passes
                        // the first filter below.
                        if (leg.Expiry > expiry)
                            expiry = leg.Expiry;
                    }
                }

                var abort = false;
                for (var legIndex = 0; legIndex < info.Legs.Count; legIndex++)
                {
                    // Unlike the first pass, this loop skips a leg it cannot use and keeps going.
                    if (info.Legs[legIndex] is not SearchResultLeg leg || leg.Symbol == null)
                        continue;
                    var security = context.FindSecurity(leg.Symbol.Identifier);
                    var replaceWithFuture = false;
                    if (security == null)
                    {
                        // Options are built from the underlying's chain by symbol ID; a leg
                        // missing from the chain is skipped.
                        if (leg.LegType is SecurityType.OPTION_BLACKSCHOLES_PUT or SecurityType.OPTION_BLACKSCHOLES_CALL)
                        {
                            if (underlying.OptionsChain == null)
                                continue;
                            var chainElement = underlying.OptionsChain.GetBySymbolID(leg.Symbol.Identifier);
                            if (chainElement == null)
                                continue;
                            security = context.AddOption(underlying, chainElement, false, false);
                        }
                        else
                        {
                            // Other leg types are created from the data feed for the leg's symbol.
                            security = StrategyContext.CreateUnderlying(GetDataFeed(leg.Symbol), leg.Symbol);
                            if (security != null)
                            {
                                context.AddSecurity(security);
                            }
                            else
                            {
                                if (m_dummyStrategy != null)
                                    context.AddSecurity(Underlying.CreateCopy(m_dummyUnderlying, true, true, false));
                                context.Calculate(DateTime.Now, StrategyCalculationMode.CALCULATE_FAST);
                                // If the leg's security cannot be created, the dummy underlying is
                                // added and the context waits for the option chain; a failed wait
                                // aborts the whole evaluation after the loop.
                                if (!WaitForChainDownload(context))
                                {
                                    // The flag lets the method stop after the loop instead of
                                    // working with a context whose chain never arrived.
                                    abort = true;
                                    break;
                                }
                            }
                        }
                    }
                    else if (security.Symbol != null && m_underlyingSymbol != null &&
                             security.Symbol.Name == m_underlyingSymbol.Name)
                    {
                        // A leg already in the context under the search's underlying symbol is
                        // sent straight to future replacement.
                        replaceWithFuture = true;
                    }

                    if (!replaceWithFuture)
                    {
                        if (security == null)
                            continue;
                        security.SetupBhvSecurity(true);
                        security.SetPrices(leg.Bid, leg.Ask, leg.Last);
                        if (security is Option option)
                        {
                            option.FixedVolatility = underlying.GetOptionVolatility(option.Series, option.TradingClass,
                                option.ExpiryDate, context.AnalysisDate, option.Strike);
                            option.Calculate(context.AnalysisDate);
                        }

                        // Options and futures stop here; any other security falls through and is
                        // swapped for a future just like the flagged case.
                        if (security is Option || security is UnderlyingFuture)
                            continue;
                    }

                    if (m_futuresList == null)
                        continue;

                    // Picks the future expiring on or after the latest option expiry with the
                    // highest cached daily volume, where a missing cache entry counts as 0, and
                    // breaks ties by earliest expiry.
                    var futureSymbol = m_futuresList
                        .Where(symbol => symbol.Expiry >= expiry)
                        .OrderByDescending(symbol => TickCache.GetCacheDataByKey(symbol.Identifier)?.DailyVolume ?? 0)
                        .ThenBy(symbol => symbol.Expiry)
                        .FirstOrDefault();
                    if (!IsFutureUsable(futureSymbol))
                    {
                        // Falls back to futures expiring before the latest option expiry when the
                        // first pick is not usable.
                        futureSymbol = m_futuresList
                            .Where(symbol => symbol.Expiry < expiry)
                            .OrderByDescending(symbol => TickCache.GetCacheDataByKey(symbol.Identifier)?.DailyVolume ?? 0)
                            .ThenBy(symbol => symbol.Expiry)
                            .FirstOrDefault();
                    }

                    if (futureSymbol == null)
                        continue;

                    // With no last tick for the chosen future, the evaluation ends with no result.
                    if (!(GetLastTick(futureSymbol.Name) is Tick tick))
                        return;
                    leg.Ask = tick.AskPrice;
                    leg.Bid = tick.BidPrice;
                    leg.Last = tick.Price;
                    // A tick whose last, ask and bid are all zero also ends the evaluation.
                    if (Math.Abs(leg.Last) < double.Epsilon && Math.Abs(leg.Ask) < double.Epsilon &&
                        Math.Abs(leg.Bid) < double.Epsilon)
                        return;

                    var future = UnderlyingFuture.CreateFuture(futureSymbol);
                    if (future == null)
                        continue;

                    future.SetupPerContractMarginInfo();
                    // The new future hangs off the leg's security and is added to that underlying;
                    // the leg's symbol and expiry are rewritten to point at the future.
                    future.Underlying = security as Underlying;
                    future.ExpiryDate = futureSymbol.Expiry;
                    future.SetupBhvSecurity(true);
                    future.Bid = leg.Bid;
                    future.Ask = leg.Ask;
                    future.Last = leg.Last;

                    leg.Expiry = future.ExpiryDate;
                    leg.Symbol = futureSymbol;

                    var underlying1 = future.Underlying;
                    underlying1?.AddFuture(future);
                }

                if (abort)
                    return;

                // Finds the largest point value times lot size over the usable legs, the base for
                // sizing in the next loop.
                var maxMultiplier = double.NegativeInfinity;
                foreach (var searchResultLeg in info.Legs)
                {
                    if (searchResultLeg is not SearchResultLeg leg || leg.Symbol == null || leg.Quantity == 0)
                        continue;
                    var mult = leg.Symbol.PointValue * leg.Symbol.LotSize;
                    maxMultiplier = Math.Max(maxMultiplier, mult);
                }

                // Still negative infinity means no leg had a symbol and a non-zero quantity.
                if (double.IsNegativeInfinity(maxMultiplier))
                    return;

                foreach (var searchResultLeg in info.Legs)
                {
                    if (searchResultLeg is not SearchResultLeg leg || leg.Symbol == null || leg.Quantity == 0)
                        return;
                    var security = context.FindSecurity(leg.Symbol.Identifier);
                    if (security == null || !(security is Option || security is UnderlyingFuture))
                        return;
                    // Options with a zero theoretical price are recalculated before their trades
                    // are added.
                    if (security is Option option && Math.Abs(option.TheoreticalQuote?.Price ?? 0) < double.Epsilon)
                        option.Calculate(context.AnalysisDate);

                    // Scales quantity so each leg covers about the same notional. Example: with
                    // maxMultiplier 100, a leg with point value 50 and lot size 1 gets factor
                    // round(100 / 50) = 2, so quantity 3 with QuantityMultiplier 1 becomes 6.
                    var targetQuantity = leg.Quantity * QuantityMultiplier;
                    var unitValue = security.PointValue * security.LotSize;
                    if (Math.Abs(unitValue) > double.Epsilon)
                        targetQuantity *= (int) Math.Round(maxMultiplier / unitValue);

                    leg.EffectiveQuantity = targetQuantity;
                    // The trades returned are placed as paper trades with the SEARCH order source.
                    var optionTrade = security.AddTrade(targetQuantity, TradeLimitPrice.NONE, 0.0, OrderSource.SEARCH);
                    if (optionTrade is List<Trade> list && list.Count > 0)
                    {
                        foreach (var trade in list)
                        {
                            trade?.PlacePaperTrading();
                        }
                    }
                }

                var list2 = context.GetOrderedSecuritiesList();
                if (list2 != null)
                {
                    // Securities other than the main underlying whose quantity fails the
                    // IsValidPrice check are gathered first and removed in a second pass.
                    var list3 = new List<Security>();
                    foreach (var security in list2)
                    {
                        if (security is not Security) continue;
                        if (security == underlying) continue;
                        if (!calneVo.Extensions.IsValidPrice(security.Quantity))
                        {
                            list3.Add(security);
                        }
                    }

                    foreach (var security in list3)
                    {
                        context.RemoveSecurity(security, true);
                    }
                }

                // A full calculation runs only after trades are placed and the listed securities
                // removed.
                context.Calculate(DateTime.Now, StrategyCalculationMode.CALCULATE_NORMAL);
                // With DiscardNegative set, a strategy whose maximum profit is not above epsilon
                // produces no result.
                if (context.MaxProfit <= double.Epsilon && DiscardNegative)
                    return;

                context.CalculateAtNow();
                if (context.Payoff != null)
                {
                    // Widens the payoff range to three times its half-width on each side of the
                    // midpoint, with a floor just above zero. Example: XMin 80 and XMax 120 give a
                    // midpoint of 100 and a half-width of 20, so the range becomes 40 to 160.
                    var midLevel = (context.Payoff.XMin + context.Payoff.XMax) * 0.5;
                    var idHalfWidth = midLevel - context.Payoff.XMin;
                    info.PayoffXMin = Math.Max(midLevel - 3.0 * idHalfWidth, 1e-10);
                    info.PayoffXMax = info.PayoffXMin + 6 * idHalfWidth;
                    info.PayoffYValues = context.GetCurvePayoff(info.PayoffXMin, info.PayoffXMax,
                        2 * PayoffData.NUM_POINTS, context.GetPreferredAnalysisDate(), true, true,
                        TradeSelection.ALL, true, true);
                }

                // Each available property is evaluated through the context's value map and its
                // formatted map and stored on the info under the same key.
                foreach (var property in StrategyContext.GetAvailableProperties())
                {
                    var props = (StrategyContext.Properties) property.Item1;
                    info.StrategyProperties.Add(props, context.PropertiesMap[props]());
                    info.StrategyFormattedProperties.Add(props, context.FormattedPropertiesMap[props]());
                }

                info.UnderlyingPrice = context.UserDefinedMainUnderlyingPrice;
                if (context.UserDefinedMainUnderlying != null)
                    info.UnderlyingDecimalDigits =
                        context.UserDefinedMainUnderlying.PriceDecimalDigits;
                //Store this context on a file
                var resultIndex = (int) m_fileNumber.Increment();
                // The file name combines the strategy ID, the search run ID and the counter value;
                // if that file already exists, the result is dropped before it is added.
                var filename = Path.Combine(m_tempPath,
                    string.Format(CSVFilePattern, m_currentSearchStrategy.ID.ToString(), m_searchRunID, resultIndex));
                if (File.Exists(filename))
                    return;

                // The shared result list is appended under CS_CALC, and the file name, currency
                // symbol and index are filled in afterwards.
                lock (CS_CALC)
                {
                    m_currentStrategyResults.Add(info);
                }

                context.SaveToFile(filename, false, true, true);
                info.FileName = filename;
                info.CurrencySymbol = context.CurrencySymbol;
                // The exchange info's currency symbol replaces the context's symbol whenever
                // exchange info exists.
                if (context.MonetaryExchangeInfo != null)
                    info.CurrencySymbol = context.MonetaryExchangeInfo.CurrencySymbol;
                info.ResultIndex = resultIndex;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the finally block still runs its
                // bookkeeping.
                Logger.Iceberg.Error(ex);
            }
            finally
            {
                context.Dispose();
                // The running-thread count is decremented only while it is above zero, so it never
                // drops below zero.
                m_runningThreads.TestAndSet(count => count > 0, count => count - 1);
                NumberOfCalculatedResults.Increment();
                m_lastCalculationCompleted.Value = Environment.TickCount;
            }
        }

        #endregion
    }
}
