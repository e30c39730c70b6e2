/*
 * Writes a forward underlying and what hangs off it into a SQLite database through one connection
 * that the caller passes in. SaveToDatabase first writes the forward's own row to the security
 * table, then its broker costs, declared dividends and realized dividends, and then hands the same
 * connection to each option, future and trade so they write their own rows. Each statement is a
 * "replace into", so a row that collides with an existing row on a unique key replaces it. No
 * transaction is opened here, so if a later step throws, the rows already written stay in the
 * database.
 */
using galdaLio.Options;
using System;
using galdaLio.Underlyings;
using System.Collections.Generic;
using galdaLio.Trades;
using System.Data.SQLite;
using System.Data;
using zalneBex;

namespace galdaLio.Underlyings
{
    public partial class UnderlyingForward : Underlying
    {
        /// <summary>
        /// A null connection returns false before anything is written. Otherwise the result starts
        /// true and only turns false, either when a child save reports failure or when an exception
        /// is caught. A failed child does not stop the later steps.
        /// </summary>
        internal override bool SaveToDatabase(SQLiteConnection conn)
        {
            bool result = true;
            try
            {
                if (conn == null)
                    return false;

                // Values are bound by parameter name, so the order of the Add calls below does not
                // have to match the column list.
                using (SQLiteCommand securityCommand = new SQLiteCommand("replace into security (id, name, securityType, expireDate, lotSize, pointValue, underlyingFuture, bidSize, askSize, tradeVolume, bid, ask, last, riskFreeRate, foreignRiskFreeRate, strike, quantity, correctionQuantity, averageLoadPrice, unRealizedAssetCurrency, delta, deltaPercent, historicalVolatility, priceDecimalDigits, minTick) values (@id, @name, @securityType, @expireDate, @lotSize, @pointValue, @underlyingFuture, @bidSize, @askSize, @tradeVolume, @bid, @ask, @last, @riskFreeRate, @foreignRiskFreeRate, @strike, @quantity, @correctionQuantity, @averageLoadPrice, @unRealizedAssetCurrency, @delta, @deltaPercent, @historicalVolatility, @priceDecimalDigits, @minTick)", conn))
                {
                    // The id is stored as its string form. The same string is the key written to
                    // the brokerCosts, dividend and dividendRealized rows, which links those rows
                    // back to this security.
                    securityCommand.Parameters.Add(new SQLiteParameter("@id", DbType.String) { Value = m_id.ToString() });

                    securityCommand.Parameters.Add(new SQLiteParameter("@name", DbType.String) { Value = Name });
                    securityCommand.Parameters.Add(new SQLiteParameter("@securityType", DbType.Int32) { Value = (int)SecurityType });
                    securityCommand.Parameters.Add(new SQLiteParameter("@expireDate", DbType.DateTime) { Value = ExpiryDate });
                    securityCommand.Parameters.Add(new SQLiteParameter("@lotSize", DbType.Double) { Value = LotSize });
                    securityCommand.Parameters.Add(new SQLiteParameter("@pointValue", DbType.Double) { Value = PointValue });

                    // With no base underlying, the column gets an empty string rather than NULL.
                    securityCommand.Parameters.Add(new SQLiteParameter("@underlyingFuture", DbType.String) { Value = baseUnderlying == null ? string.Empty : baseUnderlying.ID.ToString() });
                    // The explicit casts narrow these three counters to the Int32 type the
                    // parameters are declared with.
                    securityCommand.Parameters.Add(new SQLiteParameter("@bidSize", DbType.Int32) { Value = (int)m_bidSize });
                    securityCommand.Parameters.Add(new SQLiteParameter("@askSize", DbType.Int32) { Value = (int)m_askSize });
                    securityCommand.Parameters.Add(new SQLiteParameter("@tradeVolume", DbType.Int32) { Value = (int)m_tradeVolume });

                    securityCommand.Parameters.Add(new SQLiteParameter("@bid", DbType.Double) { Value = Bid });
                    securityCommand.Parameters.Add(new SQLiteParameter("@ask", DbType.Double) { Value = Ask });
                    securityCommand.Parameters.Add(new SQLiteParameter("@last", DbType.Double) { Value = Last });
                    securityCommand.Parameters.Add(new SQLiteParameter("@riskFreeRate", DbType.Double) { Value = RiskFreeRate });

                    securityCommand.Parameters.Add(new SQLiteParameter("@foreignRiskFreeRate", DbType.Double) { Value = ForeignRiskFreeRate });
                    securityCommand.Parameters.Add(new SQLiteParameter("@strike", DbType.Double) { Value = Strike });

                    // Quantity and CorrectionQuantity are bound without a cast as Int32
                    // parameters.
                    securityCommand.Parameters.Add(new SQLiteParameter("@quantity", DbType.Int32) { Value = Quantity });
                    securityCommand.Parameters.Add(new SQLiteParameter("@correctionQuantity", DbType.Int32) { Value = CorrectionQuantity });

                    securityCommand.Parameters.Add(new SQLiteParameter("@averageLoadPrice", DbType.Double) { Value = AverageLoadPrice });

                    securityCommand.Parameters.Add(new SQLiteParameter("@unRealizedAssetCurrency", DbType.Double) { Value = UnRealized_AssetCurrency });
                    securityCommand.Parameters.Add(new SQLiteParameter("@delta", DbType.Double) { Value = Delta });
                    securityCommand.Parameters.Add(new SQLiteParameter("@deltaPercent", DbType.Double) { Value = DeltaPercent });

                    securityCommand.Parameters.Add(new SQLiteParameter("@historicalVolatility", DbType.Double) { Value = HistoricalVolatility });
                    securityCommand.Parameters.Add(new SQLiteParameter("@priceDecimalDigits", DbType.Int32) { Value = PriceDecimalDigits });
                    securityCommand.Parameters.Add(new SQLiteParameter("@minTick", DbType.Double) { Value = MinTick });

                    securityCommand.ExecuteNonQuery();
                }

                // Broker costs are optional. When they are null, this step is skipped and nothing
                // in brokerCosts is changed by this call.
                if (m_brokerCosts != null)
                {
                    // The column is named exchangeId, but its parameter is @securityId. Both it
                    // and tradingUnderlyingId receive this forward's id.
                    using (SQLiteCommand command = new SQLiteCommand("replace into brokerCosts (exchangeId,tradingUnderlyingId,ratioTCLoss,ratioTC,ratioMargin, futureFixedTCLoss,futureFixedTC,futureMargin) values (@securityId, @tradingUnderlyingId, @ratioTCLoss, @ratioTC,@ratioMargin, @futureFixedTCLoss, @futureFixedTC,@futureMargin)", conn))
                    {
                        command.Parameters.Add(new SQLiteParameter("@securityId", DbType.String) { Value = m_id.ToString() });
                        command.Parameters.Add(new SQLiteParameter("@tradingUnderlyingId", DbType.String) { Value = m_id.ToString() });
                        // BrokerCosts holds no cost ratio on loss, so that column is stored empty.
                        command.Parameters.Add(new SQLiteParameter("@ratioTCLoss", DbType.Double) { Value = DBNull.Value });
                        command.Parameters.Add(new SQLiteParameter("@futureFixedTCLoss", DbType.Double) { Value = m_brokerCosts.FutureFixedTCLoss });
                        command.Parameters.Add(new SQLiteParameter("@futureFixedTC", DbType.Double) { Value = m_brokerCosts.FutureFixedTC });
                        command.Parameters.Add(new SQLiteParameter("@ratioTC", DbType.Double) { Value = m_brokerCosts.RatioTC });
                        command.Parameters.Add(new SQLiteParameter("@ratioMargin", DbType.Double) { Value = m_brokerCosts.RatioMargin });
                        // The comparison with true maps the flag to 1 or 0, and a false value
                        // gives 0.
                        command.Parameters.Add(new SQLiteParameter("@futureMargin", DbType.Int32) { Value = m_brokerCosts.HasFutureMarginPositionOpeningCosts == true ? 1 : 0 });
                        command.ExecuteNonQuery();
                    }
                }

                // The Count check means no command is built when there are no dividends.
                if (m_dividends != null && m_dividends.Count > 0)
                {
                    using (SQLiteCommand divCommand = new SQLiteCommand("replace into dividend (securityId, xDate,dividend) values (@id, @xDate, @dividend)", conn))
                    {
                        // Each item is a key/value pair, with the key stored as the ex-date and
                        // the value stored as the dividend amount.
                        foreach (var dv in m_dividends.Items)
                        {
                            // One command object is reused for every dividend, so the parameters
                            // are cleared and added again on each pass. Without the Clear, a
                            // second pass would add a second set of parameters with the same
                            // names. For example, two dividends give two executions, each with
                            // exactly three parameters.
                            divCommand.Parameters.Clear();
                            divCommand.Parameters.Add(new SQLiteParameter("@id", DbType.String) { Value = m_id.ToString() });
                            divCommand.Parameters.Add(new SQLiteParameter("@xDate", DbType.DateTime) { Value = dv.Key });
                            divCommand.Parameters.Add(new SQLiteParameter("@dividend", DbType.Double) { Value = dv.Value });
                            divCommand.ExecuteNonQuery();
                        }
                    }
                }
                
                // Realized dividends are checked apart from the declared ones, so they are saved
                // even when the declared dividend collection is empty.
                if (m_dividends != null && m_dividends.RealizedDividends != null && m_dividends.RealizedDividends.Count > 0)
                {
                    using (SQLiteCommand divCommand = new SQLiteCommand("replace into dividendRealized (securityId, xDate, dividend, quantity, lotSize, pointValue, realizedAssetCurrency) values (@id, @xDate, @dividend, @quantity, @lotSize, @pointValue, @realizedAssetCurrency)", conn))
                    {
                        foreach (var dv in m_dividends.RealizedDividends)
                        {
                            // Null entries are skipped without changing the result.
                            if (dv.Value == null)
                                continue;

                            // The parameters are cleared for the same reason as in the
                            // declared-dividend loop, because the command is reused for every
                            // entry.
                            divCommand.Parameters.Clear();
                            divCommand.Parameters.Add(new SQLiteParameter("@id", DbType.String) { Value = m_id.ToString() });
                            divCommand.Parameters.Add(new SQLiteParameter("@xDate", DbType.DateTime) { Value = dv.Key });
                            divCommand.Parameters.Add(new SQLiteParameter("@dividend", DbType.Double) { Value = dv.Value.DividendValue });
                            divCommand.Parameters.Add(new SQLiteParameter("@quantity", DbType.Int32) { Value = dv.Value.Quantity });
                            divCommand.Parameters.Add(new SQLiteParameter("@lotSize", DbType.Double) { Value = dv.Value.LotSize });
                            divCommand.Parameters.Add(new SQLiteParameter("@pointValue", DbType.Double) { Value = dv.Value.PointValue });
                            divCommand.Parameters.Add(new SQLiteParameter("@realizedAssetCurrency", DbType.Double) { Value = dv.Value.RealizedAssetCurrency });
                            divCommand.ExecuteNonQuery();
                        }
                    }
                }

                if(OptionList != null && OptionList.Count > 0)
                {
                    // The options are walked with an explicit enumerator, which the using block
                    // disposes when the loop ends.
                    using (IEnumerator<Option> en = OptionList.GetEnumerator())
                    {
                        while (en.MoveNext())
                        {
                            // The type test is false for a null element, so null entries in the
                            // list are skipped.
                            if (en.Current is Option)
                            {
                                // Disposed options are skipped and are not counted as failures.
                                if (en.Current.IsDisposed)
                                    continue;

                                // Each option writes its own rows through the same connection. A
                                // false return marks the whole save as failed, but the loop goes
                                // on to the remaining options.
                                if (!en.Current.SaveToDatabase(conn))
                                    result = false;
                            }
                        }
                    }
                }

                if(Futures2 != null && Futures2.Count > 0)
                {
                    using (IEnumerator<UnderlyingFuture> en = Futures2.GetEnumerator())
                    {
                        while (en.MoveNext())
                        {
                            // As with the options, the type test filters out null futures.
                            if (en.Current is Underlying)
                            {
                                if (en.Current.IsDisposed)
                                    continue;

                                // Each future runs its own SaveToDatabase with this connection, so
                                // its own options, dividends and trades are written by that call.
                                if (!en.Current.SaveToDatabase(conn))
                                    result = false;
                            }
                        }
                    }
                }

                // Trades are written through InsertTradeRecord and not through SaveToDatabase. The
                // null checks cover a missing trade container as well as a missing trade list.
                if(m_trades != null && m_trades.Trades != null && m_trades.Trades.Count > 0)
                {
                    using (IEnumerator<Trade> en = m_trades.Trades.GetEnumerator())
                    {
                        while (en.MoveNext())
                        {
                            // Null trades are skipped without affecting the result.
                            if (en.Current == null)
                                continue;

                            if (!en.Current.InsertTradeRecord(conn))
                                result = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers see only the false return.
                // Statements that ran before the failure are not rolled back here.
                Logger.Iceberg.Error(ex);
                result = false;
            }

            // True only when the connection was present, every option, future and trade reported
            // success, and no exception occurred.
            return result;
        }
    }
}
