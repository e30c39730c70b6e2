/*
 * Reads one option class's historical option rows from the SQLite connection and adds them to an
 * option chain as calculation rows. The method builds a query whose market filter depends on the
 * selection, skips rows that fail null, range, multiplier or expiry-date checks, and turns each
 * expiry date into a close time. Close times are cached per date in the caller's shared
 * dictionary, and each row's value is also merged into the class-level price cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using DataFeed;

namespace DataImport
{
    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Rows go into destination in the order the reader returns them; identifiers are only used
        /// to look up trading hours when a close time is not yet cached.
        /// </summary>
        private void LoadOptionChain(OptionChain destination,
                                     SymbolSelection selection,
                                     string underlyingSymbol,
                                     string optionClass,
                                     List<int> identifiers,
                                     ConcurrentDictionary<DateTime, DateTime> closeDateCache)
        {
            // A null destination returns before any query runs, so nothing is cached or looked up.
            if (destination == null) return;

            DateTime now = DateTime.Now;
            // Taken once, so every row is compared against the same date even if the read crosses
            // midnight.
            DateTime today = now.Date;

            // The first code comes from optionClass through the helper; the three fixed codes
            // follow, and all four are joined into the comma list used by the IN clause.
            List<string> codes = new List<string> { AccountTabsControl.DecodeString(8, optionClass, 1774449999, 8), "0", "3623", "208" };
            string codeList = string.Join(",", codes);

            string sql;
            // The second query adds a prod.mic filter, used only when an underlying symbol is
            // given and the selection does not turn market filtering off.
            if (string.IsNullOrEmpty(underlyingSymbol) || selection.OptionsData.Zenvirel_DontFilterUnderlyingMarket)
                sql = string.Format("select mic, optTicker, optSympad, exMth, putCall, strk, cast(optVolume as float) optVolume, cast(openInt as float) openInt, exDt, optPrevOI from dsf_premium_historical(meta.code in ({0}) and meta.market = @market and prod.symbol = @symbol) order by exMth asc", codeList);
            else
                sql = string.Format("select mic, optTicker, optSympad, exMth, putCall, strk, cast(optVolume as float) optVolume, cast(openInt as float) openInt, exDt, optPrevOI from dsf_premium_historical(meta.code in ({0}) and meta.market = @market and prod.mic = @mic and prod.symbol = @symbol) order by exMth asc", codeList);

            using (SQLiteCommand cmd = new SQLiteCommand(sql, connection))
            {
                var p0 = new SQLiteParameter("@market");
                p0.DbType = System.Data.DbType.String;
                p0.Value = selection.OptionsData.Zenvirel_MarketCode;
                cmd.Parameters.Add(p0);

                // This must match the condition that chose the SQL, so @mic is bound only when the
                // query text contains it.
                if (!string.IsNullOrEmpty(underlyingSymbol) && !selection.OptionsData.Zenvirel_DontFilterUnderlyingMarket)
                {
                    var p1 = new SQLiteParameter("@mic");
                    p1.DbType = System.Data.DbType.String;
                    p1.Value = underlyingSymbol;
                    cmd.Parameters.Add(p1);
                }

                var p2 = new SQLiteParameter("@symbol");
                p2.DbType = System.Data.DbType.String;
                p2.Value = optionClass;
                cmd.Parameters.Add(p2);

                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var record = new PriceRecord();

                        // A row missing any of the columns read by position below is skipped
                        // rather than filled with defaults.
                        if (reader.IsDBNull(0) || reader.IsDBNull(1) || reader.IsDBNull(2) || reader.IsDBNull(9)
                            || reader.IsDBNull(13) || reader.IsDBNull(39) || reader.IsDBNull(44))
                            continue;

                        double strk = reader.GetDouble(39);
                        if (double.IsNaN(strk)) continue;
                        // NaN, zero and negative values are all rejected here.
                        if (strk < double.Epsilon) continue;

                        string putCall = reader.GetString(13);
                        if (putCall != "C" && putCall != "P") continue;

                        // Keeps only rows whose value matches PointValue times LotSize within a
                        // relative tolerance of 1e-9, with a floor of 1; for a product of 50 the
                        // tolerance is 5e-8, so a row holding 50.0000001 is skipped.
                        if (Math.Abs(reader.GetDouble(9) - selection.OptionsData.PointValue * selection.OptionsData.LotSize) > 1e-9 * Math.Max(1.0, Math.Abs(selection.OptionsData.PointValue * selection.OptionsData.LotSize)))
                            continue;

                        DateTime expiryDt = DateTime.MinValue;
                        if (!DateTime.TryParseExact(reader.GetString(44), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out expiryDt))
                            continue;

                        if (expiryDt == DateTime.MinValue || expiryDt == DateTime.MaxValue)
                            continue;
                        // Expiries earlier than today are dropped, while an expiry falling on
                        // today is kept.
                        if (expiryDt < today) continue;

                        DateTime closeTime;
                        // A miss calls the trading-hours lookup and adds the close offset to the
                        // expiry date, so an offset of 16 hours gives 16:00 on that day; if
                        // another caller stored the same date first, the SelectLater delegate
                        // decides which value stays.
                        if (!closeDateCache.TryGetValue(expiryDt.Date, out closeTime))
                        {
                            TimeSpan openTime;
                            TimeSpan closeOffset;
                            bool isOpen;
                            SymbolManagerConnector.Connection.GetTradingHours(identifiers, expiryDt, out openTime, out closeOffset, out isOpen, true);
                            DateTime expiryDay = expiryDt.Date;
                            closeTime = expiryDay.Add(closeOffset);
                            closeDateCache.AddOrUpdate(expiryDt.Date, closeTime, DelegateCache.Instance.SelectLater);
                        }

                        string micCell = reader.GetString(0);
                        string optTicker = reader.GetString(1);
                        string optSympad = reader.GetString(2);
                        string tradingClass = optionClass;

                        // A null value becomes 0 here, while a null price becomes NaN and is still
                        // passed to Amount.
                        record.Volatility = reader.IsDBNull(30) ? 0d : reader.GetDouble(30);
                        double price = reader.IsDBNull(32) ? double.NaN : reader.GetDouble(32);

                        OptionSeries optionSeries = putCall == "C" ? OptionSeries.Call : OptionSeries.Put;
                        string right = optionSeries == OptionSeries.Call ? "C" : "P";

                        var element = new OptionCalcRow
                        {
                            Expiry = closeTime,
                            Strike = strk,
                            Series = optionSeries,
                            Symbol = new SymbolSelection
                            {
                                BrokerCostsID = selection.OptionsData.BrokerCostsID,
                                BrokerOrderParameters = selection.BrokerOrderParameters,
                                CategoryID = 4,
                                CurrencyID = selection.CurrencyID,
                                DataFeed = "DSCMEx_Client",
                                Expiry = closeTime,
                                LotSize = selection.OptionsData.LotSize,
                                MarketIDs = selection.OptionsData.MarketIDs,
                                Name = optSympad,
                                PointValue = selection.OptionsData.PointValue,
                                Right = right,
                                SectorID = selection.SectorID,
                                Strike = strk,
                                Symbol = OblaRel.OblaRel.BuildSymbol(micCell, optTicker),
                                TickID = selection.OptionsData.TickID,
                                TradingClass = tradingClass
                            }
                        };
                        element.OpenInterest = record.Volatility;
                        element.Amount(price);

                        // Keyed by the symbol built from the mic and ticker cells; an existing
                        // entry is combined through record.Compute instead of being replaced.
                        priceCache.AddOrUpdate(element.Symbol.Symbol, record.Volatility, record.Compute);

                        destination.Add(element);
                    }
                    // Explicit close before the using block disposes the reader.
                    reader.Close();
                }
            }
        }
    }
}
