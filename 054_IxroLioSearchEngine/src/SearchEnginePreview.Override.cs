/*
 * Overrides the engine so it runs against the synthetic chain and stops at the first complete
 * result. The put-call parity, condition-script and futures-price waits all succeed at once, since
 * no feed is involved. WriteOptionToDB prices each chain element with Black-Scholes and inserts
 * one row per option. FindLeg recurses leg by leg from 'A', filling m_currentResult. When it
 * passes the last leg, it calculates results for that combination and cancels the search, and it
 * stops early once Results is not empty. Search runs that recursion, keeps the first strategy
 * result and discards the rest along with their files.
 */
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using galdaLio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using OpenInterest;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace IxroLio.Search.Engine
{
    public partial class SearchEnginePreview : SearchEngine
    {
        //**************************************************************
        protected override bool WaitForPutCallParity(StrategyContext str, Security underlying)
        {
            // Returns true at once because the synthetic chain has no live quotes to wait for.
            return true;
        }

        //**************************************************************
        protected override bool VerifyStrategyConditionScript(DataFeed.SymbolSelection underlyingSymbol, string conditionScript)
        {
            // Accepts every condition script without checking it.
            return true;
        }

        //**************************************************************
        protected override bool WaitForFuturesPrices(IDataFeed df, IList<DataFeed.SymbolSelection> symbols, ref List<DataFeed.SymbolSelection> invalidFutures)
        {
            // Succeeds at once and leaves invalidFutures unchanged.
            return true;
        }

        //**************************************************************
        protected override void WriteOptionToDB(Underlying underlying, OptionChainElement elem, DateTime analysisDate)
        {
            // Returns without writing when the underlying, the element, either symbol or the
            // connection is missing.
            if (underlying == null || underlying.Symbol == null || elem == null || elem.Symbol == null || this.db == null)
                return;

            OptionCalc calc = null;
            // CALL gets the call model and every other series value gets the put model.
            switch (elem.Series)
            {
                case OptionSeries.CALL: calc = new OptionCalcBlackScholesCall(); break;
                default: calc = new OptionCalcBlackScholesPut(); break;
            }

            // Calculation is off while the inputs are assigned and is switched on only after the
            // last one, so Price and the greeks below use the full set of inputs.
            calc.CalcEnabled = false;
            calc.AnalysisDate = analysisDate;
            calc.ExpiryDate = elem.Expiry;
            calc.Strike = elem.Strike;
            calc.UnderlyingPrice = underlying.GetNetPrice(analysisDate, elem.TradingClass, elem.Expiry, underlying.Last);
            calc.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
            calc.Volatility = underlying.GetOptionVolatility(elem.Series, elem.TradingClass, elem.Expiry, analysisDate, elem.Strike);
            calc.CalcEnabled = true;
            
            // Prices are rounded to cents and rows that round to zero are skipped, e.g. 0.004
            // becomes 0.00 and nothing is written.
            double price = Math.Round(calc.Price, 2);
            if (price < 0.01)
                return;

            //***************
            var l = elem.Symbol.SaveToStream();
            // The serialized symbol goes into the Lob column; a null, empty or over-8000-byte
            // stream is logged and no row is written.
            if (l == null)
            {
                Logger.Iceberg.Error("");
                return;
            }
            if (l.Count < 1)
            {
                Logger.Iceberg.Error("");
                return;
            }

            if (l.Count > 8000)
            {
                Logger.Iceberg.Error("strategy.SaveToStream gt 8000");
                return;
            }

            try
            {
                using (SQLiteCommand cmd = new SQLiteCommand("INSERT INTO `ChainOptions` (`Symbol`, `ExpiryDate`, `Strike`, `Price`, `AnalysisDate`, `DaysToExpiry`, `ContractYearsToExpiry`, `Series`, `Delta`, `Gamma`, `Theta`, `Vega`, `Rho`, `TimeValue`, `Lob`) VALUES (@symbol, @expiryDate, @strike, @price, @analysisDate, @daysToExpiry, @contractYearsToExpiry, @series, @delta, @gamma, @theta, @vega, @rho, @timeValue, @lob);", db))
                {
                    // Parameters are bound by name, so the order of these Add calls does not need
                    // to match the column list.
                    cmd.Parameters.Add("@symbol", DbType.String).Value = underlying.Symbol.Symbol;
                    cmd.Parameters.Add("@strike", DbType.Double).Value = calc.Strike;
                    cmd.Parameters.Add("@analysisDate", DbType.DateTime).Value = analysisDate;
                    cmd.Parameters.Add("@series", DbType.Int32).Value = (int)elem.Series;
                    cmd.Parameters.Add("@tradingClass", DbType.String).Value = elem.TradingClass;
                    cmd.Parameters.Add("@expiryDate", DbType.DateTime).Value = elem.Expiry;
                    cmd.Parameters.Add("@optionStrike", DbType.Double).Value = elem.Strike;
                    cmd.Parameters.Add("@price", DbType.Double).Value = price;
                    cmd.Parameters.Add("@bid", DbType.Double).Value = price;
                    cmd.Parameters.Add("@ask", DbType.Double).Value = price;
                    // Adds one to the fractional day count, e.g. an expiry 10.5 days after
                    // analysisDate stores 11.5.
                    cmd.Parameters.Add("@daysToExpiry", DbType.Double).Value = 1.0 + (elem.Expiry - analysisDate).TotalDays;
                    cmd.Parameters.Add("@contractYearsToExpiry", DbType.Double).Value = calc.Volatility;
                    cmd.Parameters.Add("@delta", DbType.Double).Value = calc.Delta;
                    cmd.Parameters.Add("@gamma", DbType.Double).Value = calc.Gamma;
                    cmd.Parameters.Add("@theta", DbType.Double).Value = calc.Theta;
                    cmd.Parameters.Add("@vega", DbType.Double).Value = calc.Vega;
                    cmd.Parameters.Add("@rho", DbType.Double).Value = calc.Rho;
                    cmd.Parameters.Add("@timeValue", DbType.Double).Value = calc.TimeValue;
                    // The blob parameter is sized to the stream length, and the bytes are assigned
                    // only when the provider returns an SQLiteParameter.
                    var lob = cmd.Parameters.Add("@lob", DbType.Binary, l.Count);
                    if (lob is SQLiteParameter)
                        lob.Value = l.ToArray();
                    else
                        Logger.Iceberg.Error("SQLiteParameter cast fail");
                    cmd.ExecuteNonQuery();
                }
            }
            finally
            {
                // Disposes the calculator even when the insert throws; the exception itself is not
                // caught here and reaches the caller.
                calc.Dispose();
            }
        }

        //**************************************************************
        protected override void ApplyFilters(SearchLeg leg, ICollection<SearchResultLeg> localResults, bool stopAtFirstResult = true)
        {
            // Once any result exists, filtering stops without doing any work; the check is made
            // under CS_CALC, the lock used to guard Results.
            lock (CS_CALC)
            {
                if (Results.Count > 0)
                    return;
            }

            base.ApplyFilters(leg, localResults, stopAtFirstResult);
        }

        //**************************************************************
        protected override void FindLeg(char legIndex)
        {
            char legIndexNext;

            // Returns without work when cancellation was requested or the strategy has no legs.
            if (m_stopSearch.IsCancellationRequested)
                return;

            if (m_currentSearchStrategy == null)
                return;

            if (m_currentSearchStrategy.Legs == null)
                return;

            if (m_currentSearchStrategy.Legs.Count < 1)
                return;

            lock (CS_CALC)
            {
                if (Results.Count > 0)
                    return;
            }

            // Starting at 'A' resets the working combination to one null slot per leg, so each
            // later leg can be assigned by index.
            if (legIndex == 'A')
            {
                m_currentResult.Clear();
                while (m_currentResult.Count < m_currentSearchStrategy.Legs.Count)
                    m_currentResult.Add(null);
            }

            // A leg letter past the last leg's LegIndex means every slot is filled. For legs A to
            // C, the call with 'D' ends the recursion: it copies the filled legs, calculates the
            // result and cancels the search.
            if (m_currentSearchStrategy.Legs[m_currentSearchStrategy.Legs.Count - 1].LegIndex < legIndex)
            {
                SearchResultStrategyInfo si = new SearchResultStrategyInfo();
                foreach (SearchResultLeg leg in this.m_currentResult)
                {
                    if (leg == null)
                        continue;
                    si.Legs.Add(new SearchResultLeg(leg));
                }

                CalculateResults(si);

                if (!m_stopSearch.IsCancellationRequested)
                    m_stopSearch.Cancel();

                return;
            }

            List<SearchResultLeg> localLegResults = new List<SearchResultLeg>();

            // Passing false collects every candidate for this leg instead of the first one; the
            // Results check at the top ends the loop after the first full combination.
            ApplyFilters(TrovaLeg(legIndex), localLegResults, false);

            int index;
            // Maps the letter to a slot, e.g. 'A' to 0 and 'C' to 2.
            if (legIndex == 'A')
                index = 0;
            else
                index = legIndex - 'A';
            legIndexNext = (char)(legIndex + 1);

            foreach (SearchResultLeg item in localLegResults)
            {
                if (item == null)
                    continue;

                // Each candidate overwrites this slot before recursing, so deeper legs always see
                // the current choice for the earlier ones.
                m_currentResult[index] = item;
                FindLeg(legIndexNext);
            }
        }

        //**************************************************************
        protected override bool Search(bool clear)
        {
            Stopwatch sw = null;

            try
            {
                // A clearing search drops earlier results and re-sorts strikes and expiries before
                // the legs are walked.
                if (clear)
                {
                    ClearResults();
                    m_strikes.Sort();
                    m_expiries.Sort();
                    m_currentResult.Clear();
                }

                sw = new Stopwatch();
                sw.Start();

                m_includeSampleInAdminReport = true;
                
                m_progress.Set(0);

                // Runs the full recursive walk synchronously; it returns after the first complete
                // combination or after cancellation.
                FindLeg('A');

                lock (CS_CALC)
                {
                    List<SearchResultStrategyInfo> localStrategyResults = new List<SearchResultStrategyInfo>();
                    // Only the first strategy result is kept in Results.
                    if (m_currentStrategyResults.Count > 0)
                    {
                        Results.Add(m_currentStrategyResults[0]);
                        m_currentStrategyResults.RemoveAt(0);
                    }

                    localStrategyResults.AddRange(m_currentStrategyResults);

                    if (localStrategyResults != null)
                    {
                        // Each remaining result has its file deleted when it exists, and its
                        // properties, legs and payoff values are dropped.
                        foreach (var item in localStrategyResults)
                        {
                            if (File.Exists(item.FileName))
                                File.Delete(item.FileName);
                            item.StrategyFormattedProperties.Clear();
                            item.StrategyProperties.Clear();
                            item.Legs = null;
                            item.PayoffYValues = null;
                        }
                    }

                    m_currentStrategyResults.Clear();
                }
                sw.Stop();

                return true;
            }
            catch (Exception e)
            {
                // Exceptions are logged and reported as false; results added before the failure
                // stay in place.
                Logger.Iceberg.Error(e);
                return false;
            }
        }
    }
}
