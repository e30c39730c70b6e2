/*
 * Turns one search leg into concrete result legs and appends them to the caller's collection.
 * Stock legs yield one leg for the current underlying, priced from the tick cache. Future legs
 * yield one leg per expiry that survives the leg's expiry filters, using the lot size the leg's
 * future type selects. Option legs run two SQLite reads on `db`: the first collects every strike
 * per trading class and expiry as a reference ladder, and the second runs `m_stepQuery` with the
 * leg's series and the current underlying price. Rows from the second read pass a chain of expiry,
 * strike, moneyness, price and order-size checks before being added. Instance state such as
 * `m_underlyingPrice`, `m_currentSearchStrategy` and the valid expiry and strike sets must be set
 * before the call, and any exception is logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Threading;

using calneVo;
using DataFeed;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        /// <summary>
        /// Applies the filters of a leg and adds the matching result legs to the given collection.
        /// </summary>
        /// <param name="leg">The leg whose filters are applied.</param>
        /// <param name="localResults">The collection that receives the matching result legs.</param>
        /// <param name="stopAtFirstResult">Stops after the first matching option contract.</param>
        protected virtual void ApplyFilters(SearchLeg leg, ICollection<SearchResultLeg> localResults, bool stopAtFirstResult = false)
        {
            try
            {
                // Once a result limit is set and the strategy already holds more results than it
                // allows, the leg adds nothing; `Int32.MaxValue` means no limit.
                if (MaxResults != Int32.MaxValue && m_currentStrategyResults.Count > MaxResults)
                {
                    return;
                }
                if (leg == null)
                {
                    return;
                }
                if (localResults == null)
                {
                    return;
                }
                if (m_currentSearchStrategy == null)
                {
                    return;
                }
                // Assigned only in the option branch, where it selects the `:option_series` value
                // bound into the step query.
                OptionSeries series;
                if (leg.LegType == SecurityType.UNDERLYING_STOCK)
                {
                    // Stock legs carry -1 as the strike and `DateTime.MinValue` as the expiry
                    // because neither applies, and they keep the unscaled base quantity.
                    SearchResultLeg securityToAdd = new SearchResultLeg
                    {
                        LegIndex = leg.LegIndex,
                        LegType = leg.LegType,
                        Symbol = m_underlyingSymbol,
                        Quantity = leg.BaseQuantity,
                        Strike = -1,
                        Expiry = System.DateTime.MinValue
                    };
                    // If the cache entry is missing or is not a `Tick`, the leg is still added,
                    // with its prices left at their defaults.
                    object symbolData = TickCache.GetCacheDataByKey(m_underlyingSymbol.Identifier);
                    if (symbolData is Tick)
                    {
                        Tick tick = symbolData as Tick;
                        securityToAdd.Last = tick.Price;
                        // Zero bid or ask quotes are skipped, and zeros left afterwards fall back
                        // to the underlying price. For example, a tick with price 0, ask 101.2 and
                        // bid 0 gives Last and Bid equal to `m_underlyingPrice` and Ask equal to
                        // 101.2.
                        if (Math.Abs(tick.AskPrice) > double.Epsilon)
                        {
                            securityToAdd.Ask = tick.AskPrice;
                        }
                        if (Math.Abs(tick.BidPrice) > double.Epsilon)
                        {
                            securityToAdd.Bid = tick.BidPrice;
                        }

                        if (Math.Abs(securityToAdd.Last) < double.Epsilon)
                        {
                            securityToAdd.Last = m_underlyingPrice;
                        }
                        if (Math.Abs(securityToAdd.Bid) < double.Epsilon)
                        {
                            securityToAdd.Bid = m_underlyingPrice;
                        }
                        if (Math.Abs(securityToAdd.Ask) < double.Epsilon)
                        {
                            securityToAdd.Ask = m_underlyingPrice;
                        }
                    }
                    localResults.Add(securityToAdd);

                }
                else if (leg.LegType == SecurityType.UNDERLYING_FUTURE)
                {
                    if (m_futuresList == null)
                    {
                        localResults.Add(null);
                    }
                    else
                    {
                        // Expiries come from every listed future, and the two expiry filters
                        // narrow them in turn, so the second filter sees the output of the first.
                        List<DateTime> futureExpiries = new List<DateTime>(m_futuresList.Select(f => f.Expiry));
                        // A null return means the filter does not narrow the list, so the previous
                        // list is kept.
                        List<DateTime> searchDates = SearchGetExpiries(futureExpiries, leg.ExpiryFilter1);
                        if (searchDates != null)
                        {
                            futureExpiries = searchDates;
                        }
                        searchDates = SearchGetExpiries(futureExpiries, leg.ExpiryFilter2);
                        if (searchDates != null)
                        {
                            futureExpiries = searchDates;
                        }

                        foreach (DateTime futureExp in futureExpiries)
                        {
                            // Collects the distinct lot sizes of all listed futures so the leg's
                            // future type can choose one of them.
                            HashSet<double> futureSizes = new HashSet<double>(m_futuresList.Select(f => f.LotSize));
                            double futureMultiplier = 1;
                            switch (leg.FutureType)
                            {
                                case SearchFutureType.SIZE:
                                    futureMultiplier = futureSizes.Max();
                                    break;
                                // With more than two sizes, MINI takes the second smallest; for
                                // example {1, 10, 100} gives 10. With two or fewer it takes the
                                // smallest, the same as MICRO.
                                case SearchFutureType.MINI:
                                    futureMultiplier = futureSizes.Min();
                                    if (futureSizes.Count > 2)
                                    {
                                        futureMultiplier = futureSizes.Where(m => m > futureMultiplier).Min();
                                    }
                                    break;
                                case SearchFutureType.MICRO:
                                    futureMultiplier = futureSizes.Min();
                                    break;
                                default:
                                    futureMultiplier = futureSizes.Max();
                                    break;
                            }
                            // The chosen size is passed through `FindNearest` on the same set
                            // before it is used for the exact lot-size match below.
                            futureMultiplier = futureSizes.FindNearest(futureMultiplier);
                            // A future is taken only when both expiry and lot size match exactly;
                            // if none does, this expiry adds no leg.
                            SymbolSelection currentFuture = m_futuresList.FirstOrDefault(f => futureExp == f.Expiry && f.LotSize == futureMultiplier);

                            if (currentFuture != null)
                            {
                                SearchResultLeg securityToAdd = new SearchResultLeg
                                {
                                    LegIndex = leg.LegIndex,
                                    LegType = leg.LegType,
                                    Symbol = currentFuture,
                                    Quantity = leg.BaseQuantity,
                                    Strike = -1,
                                    Expiry = currentFuture.Expiry
                                };
                                // Priced the same way as the stock leg: zero tick quotes fall back
                                // to the underlying price.
                                object symbolData = TickCache.GetCacheDataByKey(currentFuture.Identifier);
                                if (symbolData is Tick)
                                {
                                    Tick tick = symbolData as Tick;
                                    securityToAdd.Last = tick.Price;
                                    if (Math.Abs(tick.AskPrice) > double.Epsilon)
                                    {
                                        securityToAdd.Ask = tick.AskPrice;
                                    }
                                    if (Math.Abs(tick.BidPrice) > double.Epsilon)
                                    {
                                        securityToAdd.Bid = tick.BidPrice;
                                    }

                                    if (Math.Abs(securityToAdd.Last) < double.Epsilon)
                                    {
                                        securityToAdd.Last = m_underlyingPrice;
                                    }
                                    if (Math.Abs(securityToAdd.Bid) < double.Epsilon)
                                    {
                                        securityToAdd.Bid = m_underlyingPrice;
                                    }
                                    if (Math.Abs(securityToAdd.Ask) < double.Epsilon)
                                    {
                                        securityToAdd.Ask = m_underlyingPrice;
                                    }
                                }
                                localResults.Add(securityToAdd);
                            }
                        }
                    }
                }
                else
                {
                    // Without a loaded option chain no option legs are produced; the debug message
                    // is written only for one specific underlying name.
                    if (m_dummyStrategy == null || m_dummyUnderlying == null || m_dummyUnderlying.OptionsChain == null || m_dummyUnderlying.OptionsChain.OptionsCount < 1)
                    {
                        if (CurrentUnderlyingName == @"VIX:Cboe Volatility Index")
                        {
                            m_steamLogger.DebugFormat("Underlying {0} in strategy {1} for leg {2}. Adding contracts at the end.", CurrentUnderlyingName, m_currentSearchStrategy.Name, leg.LegIndex);
                        }
                        return;
                    }
                    OptionSeries securityType;
                    // Every option leg type other than the call type is searched as a put.
                    if (leg.LegType != SecurityType.OPTION_BLACKSCHOLES_CALL)
                    {
                        securityType = OptionSeries.PUT;
                    }
                    else
                    {
                        securityType = OptionSeries.CALL;
                    }
                    series = securityType;
                    // The caller's collection is emptied only on the option path, so it ends up
                    // holding just this leg's option results.
                    localResults.Clear();

                    // Maps each (trading class, expiry) pair to all its strikes. The reference
                    // strike and moneyness filters use these as the strike ladder for a contract's
                    // own class and expiry.
                    Dictionary<Tuple<string, DateTime>, List<double>> optionClassExpiries = new Dictionary<Tuple<string, DateTime>, List<double>>();
                    using (SQLiteCommand sqlCmd = new SQLiteCommand(@"SELECT trading_class, expiration, strike FROM option_contracts WHERE underlying = :underlying", db))
                    {
                        SQLiteParameter underlyingParameter = new SQLiteParameter(@":underlying", DbType.String);
                        underlyingParameter.Value = m_underlyingSymbol.Symbol;
                        sqlCmd.Parameters.Add(underlyingParameter);
                        using (SQLiteDataReader reader = sqlCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                string tradingClass = reader.IsDBNull(0) ? null : reader.GetString(0);
                                DateTime expiry = reader.GetDateTime(1);
                                double strike = reader.GetDouble(2);
                                // Both reads normalise expiries the same way, treating unspecified
                                // times as local and converting others to local, so keys built
                                // from the second read match keys stored here.
                                if (expiry.Kind == DateTimeKind.Unspecified)
                                {
                                    expiry = DateTime.SpecifyKind(expiry, DateTimeKind.Local);
                                }
                                if (expiry.Kind != DateTimeKind.Local)
                                {
                                    expiry = expiry.ToLocalTime();
                                }
                                Tuple<string, DateTime> leg1 = new Tuple<string, DateTime>(tradingClass, expiry);
                                // Each row's strike is appended under its pair, and the list is
                                // created on the first row for that pair.
                                if (!optionClassExpiries.TryGetValue(leg1, out List<double> expiries))
                                {
                                    expiries = null;
                                }
                                if (expiries == null)
                                {
                                    expiries = new List<double>();
                                    optionClassExpiries.Add(leg1, expiries);
                                }
                                expiries?.Add(strike);
                            }
                            reader.Close();
                        }
                    }
                    foreach (KeyValuePair<Tuple<string, DateTime>, List<double>> subKeyValue in optionClassExpiries)
                    {
                        // Strike ladders are sorted ascending so strike reference lookups can rely
                        // on their order.
                        subKeyValue.Value?.Sort();
                    }

                    List<Tuple<string, DateTime>> expiryList = optionClassExpiries.Keys.ToList();
                    // Tuples sort by trading class first and then by expiry, so the expiry list is
                    // grouped per class in date order.
                    expiryList.Sort();

                    // The step query must accept the appended " AND ..." conditions and declare
                    // `:underlying`, `:option_series` and `:min_value`. Its column layout is read
                    // by index below: 1 reference price, 4 trading class, 5 expiry, 6 strike, 7
                    // bid, 8 ask, 9 last and 18 serialised contract.
                    string strQuery = m_stepQuery;
                    double minExpiryValue = 0.0000000100;
                    // `DateTime.MinValue` and NaN mark bounds that are not set, and each check
                    // below skips an unset bound.
                    DateTime minExpiry = DateTime.MinValue;
                    DateTime maxExpiry = DateTime.MinValue;
                    DateTime minValidExpiry = DateTime.MinValue;
                    DateTime maxValidExpiry = DateTime.MinValue;

                    double minValidStrike = double.NaN;
                    double maxValidStrike = double.NaN;

                    // The life window runs from now plus MinLifeDays to now plus MaxLifeDays plus
                    // one day. For example, 7 and 30 accept expiries between 7 and 31 days from
                    // now.
                    if (leg.OptionExpiryFilter != null)
                    {
                        DateTime dt = DateTime.Now;
                        dt = dt.AddDays(leg.OptionExpiryFilter.MinLifeDays);
                        dt = dt.ToLocalTime();

                        minExpiry = dt;

                        DateTime dtLife = DateTime.Now;
                        dtLife = dtLife.AddDays(leg.OptionExpiryFilter.MaxLifeDays + 1);
                        dtLife = dtLife.ToLocalTime();

                        maxExpiry = dtLife;
                    }

                    // When strategy expiries are given, their range gives a quick reject, and the
                    // exact membership test follows further down.
                    if (m_strategyValidExpiries != null && m_strategyValidExpiries.Count > 0)
                    {
                        minValidExpiry = m_strategyValidExpiries.Min();
                        maxValidExpiry = m_strategyValidExpiries.Max();
                    }

                    if (m_strategyValidStrikes != null && m_strategyValidStrikes.Count > 0)
                    {
                        minValidStrike = m_strategyValidStrikes.Min();
                        maxValidStrike = m_strategyValidStrikes.Max();
                    }

                    if (leg.OptionDelta != null)
                    {
                        // Numbers are written into the SQL with the invariant culture and at most
                        // eight decimals, so a comma decimal separator never reaches the query.
                        // Rows must carry exactly this underlying price to match, and a delta
                        // filter also keeps only rows with absolute delta at or below the leg's
                        // value.
                        strQuery += String.Format(@" AND ABS(tick.delta) <= {0} AND tick.underlying_price = {1}", leg.OptionDelta.Delta.ToString(@"0.########", CultureInfo.InvariantCulture), m_underlyingPrice.ToString(@"0.########", CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        strQuery += String.Format(@" AND tick.underlying_price = {0}", m_underlyingPrice.ToString(@"0.########", CultureInfo.InvariantCulture));
                    }

                    using (SQLiteCommand sqlLiteCommand = new SQLiteCommand(strQuery, db))
                    {
                        SQLiteParameter underlyingParameter = new SQLiteParameter(@":underlying", DbType.String);
                        underlyingParameter.Value = m_underlyingSymbol.Symbol;
                        sqlLiteCommand.Parameters.Add(underlyingParameter);

                        SQLiteParameter seriesParameter = new SQLiteParameter(@":option_series", DbType.Int32);
                        seriesParameter.Value = (int)series;
                        sqlLiteCommand.Parameters.Add(seriesParameter);

                        SQLiteParameter minValueParameter = new SQLiteParameter(@":min_value", DbType.Double);
                        minValueParameter.Value = minExpiryValue;
                        sqlLiteCommand.Parameters.Add(minValueParameter);

                        using (SQLiteDataReader sqlLiteDataRecord = sqlLiteCommand.ExecuteReader())
                        {
                            while (sqlLiteDataRecord.Read())
                            {
                                // Columns are read by position, so the step query's select list
                                // must keep this order.
                                string tradingClass = sqlLiteDataRecord.IsDBNull(4) ? null : sqlLiteDataRecord.GetString(4);
                                DateTime expiry = sqlLiteDataRecord.GetDateTime(5);
                                double strike = sqlLiteDataRecord.GetDouble(6);
                                double referencePrice = sqlLiteDataRecord.GetDouble(1);
                                if (expiry.Kind == DateTimeKind.Unspecified)
                                {
                                    expiry = DateTime.SpecifyKind(expiry, DateTimeKind.Local);
                                }
                                if (expiry.Kind != DateTimeKind.Local)
                                {
                                    expiry = expiry.ToLocalTime();
                                }
                                // This key looks up the strike ladder built by the first read for
                                // this row's class and expiry.
                                Tuple<string, DateTime> validationKey = new Tuple<string, DateTime>(tradingClass, expiry);

                                if (minExpiry != DateTime.MinValue && expiry < minExpiry)
                                {
                                    continue;
                                }
                                if (maxExpiry != DateTime.MinValue && expiry > maxExpiry)
                                {
                                    continue;
                                }
                                if (minValidExpiry != DateTime.MinValue && expiry < minValidExpiry)
                                {
                                    continue;
                                }
                                if (maxValidExpiry != DateTime.MinValue)
                                {
                                    if (expiry > maxValidExpiry)
                                    {
                                        continue;
                                    }
                                    // Beyond the range check, the expiry must equal one of the
                                    // strategy's expiries exactly, which is why both reads
                                    // normalise expiries to local time.
                                    if (!m_strategyValidExpiries.Contains(expiry))
                                    {
                                        continue;
                                    }
                                }

                                if (!double.IsNaN(minValidStrike) && strike < minValidStrike)
                                {
                                    continue;
                                }
                                if (!double.IsNaN(maxValidStrike))
                                {
                                    if (strike > maxValidStrike)
                                    {
                                        continue;
                                    }
                                    // Strikes must also equal a strategy strike exactly as
                                    // doubles, not merely fall inside the range.
                                    if (!m_strategyValidStrikes.Contains(strike))
                                    {
                                        continue;
                                    }
                                }

                                // Both reference-expiry filters must accept the row, and each is
                                // checked against the sorted (class, expiry) list.
                                if (!MatchesReferenceExpiry(tradingClass, expiry, expiryList, leg.ExpiryFilter1))
                                {
                                    continue;
                                }
                                if (!MatchesReferenceExpiry(tradingClass, expiry, expiryList, leg.ExpiryFilter2))
                                {
                                    continue;
                                }
                                // A pair missing from the first read leaves the ladder null, and
                                // the strike filters receive it as null.
                                if (!optionClassExpiries.TryGetValue(validationKey, out List<double> expiries))
                                {
                                    expiries = null;
                                }
                                if (!MatchesReferenceStrike(strike, referencePrice, expiries, leg.StrikeFilter1))
                                {
                                    continue;
                                }
                                if (!MatchesReferenceStrike(strike, referencePrice, expiries, leg.StrikeFilter2))
                                {
                                    continue;
                                }

                                SymbolSelection symbol = null;
                                // The symbol comes from the loaded option chain first. The
                                // serialised contract in column 18 is the fallback when the chain
                                // has no matching element.
                                OptionChainElement chainElement = m_dummyUnderlying.OptionsChain.GetElement(tradingClass, expiry, strike, series);
                                if (chainElement != null)
                                {
                                    symbol = chainElement.Symbol;
                                }
                                if (symbol == null)
                                {
                                    byte[] securityInfo = ReadBlob(sqlLiteDataRecord, 18) as byte[];
                                    if (securityInfo != null && securityInfo.Length != 0)
                                    {
                                        symbol = SymbolSelection.LoadFromStream(securityInfo.ToList(), false);
                                    }
                                }
                                if (symbol == null)
                                {
                                    if (CurrentUnderlyingName == @"VIX:Cboe Volatility Index")
                                    {
                                        m_steamLogger.ErrorFormat("Underlying {0}: no contract found for expiry {1}, strike {2}, series {3}.", CurrentUnderlyingName, expiry.ToString(@"yyyy-MM-dd"), strike.ToString(@"0.####", CultureInfo.InvariantCulture), series.ToString());
                                    }
                                    // A row whose contract cannot be resolved ends the whole
                                    // method, so rows not yet read add nothing and earlier
                                    // additions stay in the collection.
                                    return;
                                }

                                bool expiryAllowed = true;
                                // A null `ExpiriesFilter` allows every expiry. A non-null one
                                // requires an entry within half a day of the expiry, so an empty
                                // filter rejects every row.
                                if (ExpiriesFilter != null)
                                {
                                    expiryAllowed = false;
                                    foreach (DateTime allowedExpiry in ExpiriesFilter)
                                    {
                                        if (Math.Abs((allowedExpiry - expiry).TotalDays) < 0.5)
                                        {
                                            expiryAllowed = true;
                                            break;
                                        }
                                    }
                                }
                                if (!expiryAllowed)
                                {
                                    continue;
                                }

                                if (leg.OptionMoneynessFilter != null || leg.OptionMoneynessRangeFilter != null)
                                {
                                    // Moneyness is judged only against strikes of the same trading
                                    // class and expiry.
                                    List<double> expiryStrikes = GetStrikesPerExpiry(tradingClass, expiry, optionClassExpiries);
                                    if (leg.OptionMoneynessFilter != null)
                                    {
                                        double moneynessStrike = SearchGetReferenceValue(leg.OptionMoneynessFilter, leg, m_underlyingPrice, expiryStrikes);
                                        if (double.IsNaN(moneynessStrike) || double.IsInfinity(moneynessStrike))
                                        {
                                            continue;
                                        }
                                        // The point moneyness filter keeps only the single strike
                                        // equal to the computed reference strike, within double
                                        // epsilon.
                                        if (Math.Abs(strike - moneynessStrike) > double.Epsilon)
                                        {
                                            continue;
                                        }
                                    }
                                    if (leg.OptionMoneynessRangeFilter != null)
                                    {
                                        // The range filter keeps the row only when its strike is
                                        // among the strikes the range selects; a null selection
                                        // rejects the row.
                                        IEnumerable<double> moneynessStrikes = FilterStrikesByMoneyness(leg.OptionMoneynessRangeFilter, leg, m_underlyingPrice, expiryStrikes);
                                        if (moneynessStrikes == null || !moneynessStrikes.Contains(strike))
                                        {
                                            continue;
                                        }
                                    }
                                }

                                // NaN disables each global strike bound.
                                if (!double.IsNaN(MinStrikeFilter) && strike < MinStrikeFilter)
                                {
                                    continue;
                                }
                                if (!double.IsNaN(MaxStrikeFilter) && strike > MaxStrikeFilter)
                                {
                                    continue;
                                }

                                // Option quantities are scaled by the engine's multiplier. For
                                // example, a base of 2 with a multiplier of 3 gives 6, while stock
                                // and future legs keep the base quantity.
                                double num = leg.BaseQuantity * m_baseQuantityMultiplier;
                                SearchResultLeg resultLeg = new SearchResultLeg
                                {
                                    Ask = sqlLiteDataRecord.GetDouble(8),
                                    Bid = sqlLiteDataRecord.GetDouble(7),
                                    Last = sqlLiteDataRecord.GetDouble(9),
                                    TradingClass = tradingClass,
                                    Expiry = expiry,
                                    LegIndex = leg.LegIndex,
                                    LegType = leg.LegType,
                                    Quantity = num,
                                    Strike = strike,
                                    Symbol = symbol
                                };
                                if (m_useMinAverageAmountFilter)
                                {
                                    // The minimum order size check runs only when both quotes are
                                    // present. It uses the mid price, for example bid 0.40 and ask
                                    // 0.60 give 0.50, and the absolute quantity, so short legs are
                                    // measured the same way as long ones.
                                    if (resultLeg.Bid >= 1e-08 && resultLeg.Ask >= 1e-08)
                                    {
                                        double bbgMidPrice = (resultLeg.Bid + resultLeg.Ask) * 0.5;
                                        double orderAmount = symbol.GetOrderAmount(Math.Abs(num), bbgMidPrice);
                                        // For STANDARD and MINI suggested types the amount is also
                                        // multiplied by the underlying price before it is compared
                                        // with the minimum of 15.
                                        if (symbol.SuggestedSecurityType.HasValue)
                                        {
                                            if (symbol.SuggestedSecurityType.Value == SecurityType.STANDARD)
                                            {
                                                orderAmount *= m_underlyingPrice;
                                            }
                                            else if (symbol.SuggestedSecurityType.Value == SecurityType.MINI)
                                            {
                                                orderAmount *= m_underlyingPrice;
                                            }
                                        }

                                        if (orderAmount < 15)
                                        {
                                            Console.WriteLine("Order amount {0} is below the minimum.", orderAmount.ToString(@"0.##", CultureInfo.InvariantCulture));
                                            continue;
                                        }
                                    }
                                }
                                // A row is dropped only when a side quote is missing and there is
                                // also no last price. For example, bid 0, ask 1.2 and last 0.9 is
                                // kept.
                                if ((resultLeg.Bid < 1e-08 || resultLeg.Ask < 1e-08) && resultLeg.Last < 1e-08)
                                {
                                    continue;
                                }
                                localResults.Add(resultLeg);
                                // Yields the thread for a millisecond after every 100 results.
                                if (localResults.Count % 100 == 0)
                                {
                                    Thread.Sleep(1);
                                }
                                // Only the first accepted contract is kept when the caller asks
                                // for one result.
                                if (stopAtFirstResult)
                                {
                                    break;
                                }
                                // Cancellation is checked only after a row has been accepted, and
                                // rejected rows never reach this check.
                                if (m_stopSearch.IsCancellationRequested)
                                {
                                    break;
                                }
                                // With a delta filter only the first accepted row is kept, so the
                                // row order of the step query decides which contract wins.
                                if (leg.OptionDelta != null)
                                {
                                    break;
                                }
                            }
                            sqlLiteDataRecord.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the caller keeps whatever legs were
                // added before it.
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
