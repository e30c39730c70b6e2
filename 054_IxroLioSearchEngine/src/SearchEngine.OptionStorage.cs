/*
 * Prices one option from its cached quote, solves its implied volatility and Greeks with a
 * Black-Scholes calculator, and inserts the result as a row of A_Results in the SQLite connection
 * held in db. WriteOptionToDB checks its inputs, reads the tick, derives the mid and underlying
 * prices, solves the volatility, filters it, serialises the option symbol and writes the row.
 * TrovaLeg finds a leg of the current search strategy by its index while holding the CS_CALC lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;

using zalneBex;

using calneVo;

using galdaLio;
using galdaLio.Underlyings;

using elbeRen;

using DataFeed;
using System.Linq;
using System.Data.Common;

namespace IxroLio.Search.Engine
{
    public partial class SearchEngine : IDisposable
    {
        /// <summary>
        /// Each guard below returns without writing and without raising, so a missing underlying,
        /// element, symbol or connection only means no row for this option.
        /// </summary>
        protected virtual void WriteOptionToDB(Underlying underlying, OptionChainElement elem, DateTime analysisDate)
        {
            if (underlying == null)
                return;

            if (underlying.Symbol == null)
                return;

            if (elem == null)
                return;

            if (elem.Symbol == null)
                return;

            if (db == null)
                return;

            double dbMid = double.NaN;
            double dbUnderlyingPrice = double.NaN;
            OptionCalc ocOne = null;

            object t = null;

            try
            {
                // The quote comes from TickCache keyed by the option symbol's Identifier; a
                // missing entry or any non-Tick value skips the option.
                t = TickCache.GetCacheDataByKey(elem.Symbol.Identifier);
                if (!(t is Tick))
                    return;

                // A bid or ask below 1e-8 counts as no quote, because a one-sided market gives no
                // usable mid price to solve against.
                if (t is Tick && (t as Tick).BidPrice < 1.0e-008)
                    return;

                if (t is Tick && (t as Tick).AskPrice < 1.0e-008)
                    return;

                // The mid is the target price for the volatility solve, e.g. bid 1.20 and ask 1.30
                // give 1.25.
                dbMid = ((t as Tick).BidPrice + (t as Tick).AskPrice) / 2.0;

                // Only CALL gets the call calculator; every other series value is priced as a put.
                ocOne = elem.Series == OptionSeries.CALL ? new OptionCalcBlackScholesCall() : new OptionCalcBlackScholesPut();

                dbUnderlyingPrice = underlying.GetNetPrice(analysisDate, elem.TradingClass, elem.Expiry, underlying.Last);

                // All inputs are set while CalcEnabled is false, and it is turned back on only
                // once the full set is in place.
                ocOne.CalcEnabled = false;
                ocOne.AnalysisDate = analysisDate;
                ocOne.ExpiryDate = elem.Expiry;
                ocOne.UnderlyingPrice = dbUnderlyingPrice;
                ocOne.Strike = elem.Strike;
                ocOne.RiskFreeRate = OptionCalc.DEFAULT_RISK_FREE_RATE;
                ocOne.CalcEnabled = true;

                double dbMinVolatility = double.NaN;
                double dbMaxVolatility = double.NaN;
                double dbUnderlyingVolatility = double.NaN;

                // With historical volatility 0.30 the solve is bounded to 0.099 to 0.90 and given
                // 0.30 as its third value; without one, all three stay NaN.
                if (!double.IsNaN(underlying.HistoricalVolatility))
                {
                    dbUnderlyingVolatility = underlying.HistoricalVolatility;
                    dbMinVolatility = dbUnderlyingVolatility * 0.33;
                    dbMaxVolatility = dbUnderlyingVolatility * 3.0;
                }

                ocOne.CalculateVolatility(dbMid, true, 8, dbMinVolatility, dbMaxVolatility, dbUnderlyingVolatility);

                // Solved volatilities below 0.2 or above 1000 are dropped and no row is written.
                if (ocOne.Volatility < 0.2)
                    return;

                if (ocOne.Volatility > 1000.0)
                    return;

                // The option symbol is stored as a blob, so the buffer must be a non-empty
                // List<byte> of at most 8000 bytes; otherwise the failure is logged and nothing is
                // written.
                object t1 = elem.Symbol.SaveToStream();
                if (!(t1 is List<byte>) || (t1 as List<byte>).Count < 1)
                {
                    Logger.Iceberg.ErrorFormat("{0}", "---> Symbol.SaveToStream - Can't save to DB, empty buffer");
                    return;
                }

                if ((t1 as List<byte>).Count > 8000)
                {
                    Logger.Iceberg.ErrorFormat("{0}", "---> Symbol.SaveToStream - Can't save to DB, too long buffer");
                    return;
                }

                using (SQLiteCommand cmd = new SQLiteCommand(@"INSERT INTO A_Results (
            Symbol,
            AnalysisDate, 
            IVOL, 
            DELTA,
            GAMMA,
            THETA,
            VEGA,
            RHO,
            DTE,
            TRADINGCLASS,
            TIMEVALUE,
            EXPIRATIONDATE,
            EXPIRYSERIES,
            STRIKE, 
            LAST, 
            BID,
            ASK,
            UNDERLYING,
            Symbol_Data) VALUES (
            @Symbol,
            @AnalysisDate, 
            @IVOL, 
            @DELTA,
            @GAMMA,
            @THETA,
            @VEGA,
            @RHO, 
            @DTE, 
            @TRADINGCLASS, 
            @TIMEVALUE, 
            @EXPIRATIONDATE, 
            @EXPIRYSERIES, 
            @STRIKE, 
            @LAST, 
            @BID, 
            @ASK, 
            @UNDERLYING, 
            @Symbol_Data)", db))
                {
                    // @Symbol holds the underlying's symbol; the option itself is identified by
                    // the Symbol_Data blob.
                    cmd.Parameters.Add(new SQLiteParameter("@Symbol")
                    { DbType = DbType.String, Value = underlying.Symbol.Symbol });

                    cmd.Parameters.Add(new SQLiteParameter("@AnalysisDate")
                    { DbType = DbType.DateTime, Value = analysisDate });

                    cmd.Parameters.Add(new SQLiteParameter("@IVOL")
                    { DbType = DbType.Double, Value = ocOne.Volatility });

                    cmd.Parameters.Add(new SQLiteParameter("@DELTA")
                    { DbType = DbType.Double, Value = ocOne.Delta });

                    cmd.Parameters.Add(new SQLiteParameter("@GAMMA")
                    { DbType = DbType.Double, Value = ocOne.Gamma });

                    cmd.Parameters.Add(new SQLiteParameter("@THETA")
                    { DbType = DbType.Double, Value = ocOne.Theta });

                    cmd.Parameters.Add(new SQLiteParameter("@VEGA")
                    { DbType = DbType.Double, Value = ocOne.Vega });

                    cmd.Parameters.Add(new SQLiteParameter("@RHO")
                    { DbType = DbType.Double, Value = ocOne.Rho });

                    // Days to expiry counts the analysis day too: an expiry ten days after
                    // analysisDate gives 11.0, and time-of-day differences give a fractional
                    // value.
                    cmd.Parameters.Add(new SQLiteParameter("@DTE")
                    { DbType = DbType.Double, Value = 1.0 + (elem.Expiry - analysisDate).TotalDays });

                    cmd.Parameters.Add(new SQLiteParameter("@EXPIRYSERIES")
                    { DbType = DbType.Int32, Value = (int)(elem.Series) });

                    // LAST is the tick's Price, while BID and ASK are the same values the mid was
                    // built from.
                    cmd.Parameters.Add(new SQLiteParameter("@LAST")
                    { DbType = DbType.Double, Value = ((Tick)t).Price });

                    cmd.Parameters.Add(new SQLiteParameter("@TRADINGCLASS")
                    { DbType = DbType.String, Value = elem.TradingClass });

                    cmd.Parameters.Add(new SQLiteParameter("@EXPIRATIONDATE")
                    { DbType = DbType.DateTime, Value = elem.Expiry });

                    cmd.Parameters.Add(new SQLiteParameter("@STRIKE")
                    { DbType = DbType.Double, Value = elem.Strike });

                    cmd.Parameters.Add(new SQLiteParameter("@ASK")
                    { DbType = DbType.Double, Value = ((Tick)t).AskPrice });

                    cmd.Parameters.Add(new SQLiteParameter("@BID")
                    { DbType = DbType.Double, Value = ((Tick)t).BidPrice });

                    cmd.Parameters.Add(new SQLiteParameter("@TIMEVALUE")
                    { DbType = DbType.Double, Value = ocOne.TimeValue });

                    cmd.Parameters.Add(new SQLiteParameter("@UNDERLYING")
                    { DbType = DbType.Double, Value = dbUnderlyingPrice });

                    // The blob parameter is sized to the serialised buffer, and the insert runs
                    // only when the parameter was created.
                    var param = cmd.Parameters.Add("@Symbol_Data", System.Data.DbType.Binary, (t1 as List<byte>).Count);
                    if (param != null)
                    {
                        param.Value = (t1 as List<byte>).ToArray();
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            finally
            {
                // The calculator is disposed on every exit once it exists, including the early
                // returns and any exception; before creation ocOne is null and the check fails.
                if (ocOne is OptionCalc)
                    ocOne.Dispose();
            }
        }

        /// <summary>
        /// Returns the first non-null leg of m_currentSearchStrategy whose LegIndex equals index,
        /// or null when none matches; the scan runs under CS_CALC so the leg list is read while
        /// that lock is held.
        /// </summary>
        protected virtual SearchLeg TrovaLeg(char index)
        {
            lock (CS_CALC)
            {
                foreach (SearchLeg leg in m_currentSearchStrategy.Legs)
                {
                    if (leg == null)
                        continue;

                    if (leg.LegIndex == index)
                        return leg;
                }
            }
            return null;
        }        
    }
}
