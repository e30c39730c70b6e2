/*
 * Reads option chains, futures symbols and cached prices for a symbol selection, using the open
 * SQLite connection and an in-memory price cache. GetOptionChain splits the underlying stock code
 * on semicolons and passes each part to LoadOptionChain, with one shared chain and one shared date
 * cache. GetFuturesSymbols collects a FeedContext's results for each future through
 * context.ReadSelection. It first runs a query keyed by market and underlying, and falls back to a
 * query keyed by stock alone when no row was accepted. It then sorts the results by expiry and
 * then by descending point value. GetPrice only reads the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using DataFeed;

namespace AccountsDetails
{
    internal sealed partial class FileImporter
    {
        /// <summary>
        /// Returns null when the connection is not open, the selection is null, the symbol cannot
        /// be split into market and stock, or no stock code remains; otherwise returns a chain
        /// filled by one LoadOptionChain call per stock code.
        /// </summary>
        public OptionChain GetOptionChain(SymbolSelection selection)
        {
            if (connection == null || connection.State != ConnectionState.Open)
                return null;
            if (selection == null)
                return null;

            // The options data's market IDs take priority; the selection's own list is used when
            // that one is null or empty.
            List<int> marketIds = null;
            if (selection.OptionsData != null)
                marketIds = selection.OptionsData.MarketIDs;
            if (marketIds == null || marketIds.Count < 1)
                marketIds = selection.MarketIDs;

            // A single date cache is shared by every LoadOptionChain call below, so all stock
            // codes draw on the same cached dates.
            ConcurrentDictionary<DateTime, DateTime> dateCache = new ConcurrentDictionary<DateTime, DateTime>();

            string marketCode = string.Empty;
            string stockCode = string.Empty;
            if (!OblaRel.OblaRel.ExtractSymbol(selection.Symbol, out marketCode, out stockCode))
                return null;

            // If either underlying code is set, both codes are replaced, so a blank underlying
            // stock code can replace the one taken from the symbol.
            if (selection.OptionsData != null
                && (!string.IsNullOrEmpty(selection.OptionsData.Zenvirel_UnderlyingMarketCode)
                    || !string.IsNullOrEmpty(selection.OptionsData.Zenvirel_UnderlyingStockCode)))
            {
                marketCode = selection.OptionsData.Zenvirel_UnderlyingMarketCode;
                stockCode = selection.OptionsData.Zenvirel_UnderlyingStockCode;
            }

            // For example, "ABC;DEF;" gives two codes, while null or ";" gives none and the method
            // returns null.
            string[] stockCodes = (stockCode ?? string.Empty).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            if (stockCodes == null || stockCodes.Length < 1)
                return null;

            OptionChain chain = new OptionChain();
            for (int index = 0; index < stockCodes.Length; index++)
            {
                LoadOptionChain(chain, selection, marketCode, stockCodes[index], marketIds, dateCache);
            }
            return chain;
        }

        /// <summary>
        /// Returns null when the selection or its futures data is null, and an empty list when the
        /// symbol cannot be split into market and stock.
        /// </summary>
        public IList<SymbolSelection> GetFuturesSymbols(SymbolSelection selection)
        {
            FeedContext context = new FeedContext();
            context.Selection = selection;
            context.Loader = this;

            if (context.Selection == null)
                return null;
            if (context.Selection.FuturesData == null)
                return null;

            // The context's expiry date is today's local date, with the time dropped.
            context.ExpiryDate = DateTime.Now.Date;
            context.Results = new List<SymbolSelection>();

            string marketCode = string.Empty;
            string stockCode = string.Empty;
            if (!OblaRel.OblaRel.ExtractSymbol(context.Selection.Symbol, out marketCode, out stockCode))
                return context.Results;

            context.ContractIds = context.Selection.MarketIDs;
            context.DateCache = new ConcurrentDictionary<DateTime, DateTime>();

            List<string> columns = new List<string>()
            {
                ComponentHelpers.ResolveCachedString(1714037055, 4, null),
                NamedEntry.DecodeString(1292037074, null, 2, 8),
                BrokerOrderForm.DecodeString(1, typeof(SymbolSelectionForm.ShowOnlyOptionsClosure), 1185403893, 28),
                AccountTabsControl.LookupString(null, 3, 1658865902, null),
                ComponentHelpers.ResolveCachedString(1714037018, 3, null)
            };
            // The five resolved strings are joined by a separator into one list, which is
            // substituted into every query below.
            string columnList = string.Join(BrokerOrderForm.DecodeString(4, typeof(OblaRel.Properties.Resources), 1185403858, 31), columns);

            // The reader callback returns whether it accepted the current row, which drives the
            // fallback below.
            Func<SQLiteDataReader, FuturesSymbol, bool> readSelection = context.ReadSelection;

            foreach (FuturesSymbol future in context.Selection.FuturesData)
            {
                if (future == null)
                    continue;
                // Futures without a market code are skipped and add no results.
                if (string.IsNullOrEmpty(future.Zenvirel_MarketCode))
                    continue;

                string underlyingMarket = marketCode;
                string underlyingStock = stockCode;
                // A future's own underlying codes, if either is set, replace both codes taken from
                // the selection's symbol.
                if (!string.IsNullOrEmpty(future.Zenvirel_UnderlyingMarketCode)
                    || !string.IsNullOrEmpty(future.Zenvirel_UnderlyingStockCode))
                {
                    underlyingMarket = future.Zenvirel_UnderlyingMarketCode;
                    underlyingStock = future.Zenvirel_UnderlyingStockCode;
                }

                bool found = false;
                string sql;
                // The query text depends on whether an underlying market is known, and only that
                // variant is given the underlying market parameter.
                if (string.IsNullOrEmpty(underlyingMarket))
                    sql = string.Format(NamedEntry.DecodeString(1292036905, null, 7, 14), columnList);
                else
                    sql = string.Format(BrokerOrderForm.DecodeString(6, typeof(ColumnMap), 1185403863, 2), columnList);

                using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                {
                    SQLiteParameter marketParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039700, 1, null));
                    marketParameter.DbType = DbType.String;
                    marketParameter.Value = future.Zenvirel_MarketCode;
                    command.Parameters.Add(marketParameter);

                    if (!string.IsNullOrEmpty(underlyingMarket))
                    {
                        SQLiteParameter underlyingMarketParameter = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714037101, 8, null));
                        underlyingMarketParameter.DbType = DbType.String;
                        underlyingMarketParameter.Value = underlyingMarket;
                        command.Parameters.Add(underlyingMarketParameter);
                    }

                    SQLiteParameter underlyingStockParameter = new SQLiteParameter(BrokerOrderForm.DecodeString(2, typeof(SymbolSelectionControl), 1185403430, 11));
                    underlyingStockParameter.DbType = DbType.String;
                    underlyingStockParameter.Value = underlyingStock;
                    command.Parameters.Add(underlyingStockParameter);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Every row is read, and found becomes true if any one of them was
                            // accepted.
                            found |= readSelection(reader, future);
                        }
                        reader.Close();
                    }
                }

                // The fallback query runs only when the first query accepted no row for this
                // future.
                if (found)
                    continue;

                // The fallback binds only the underlying stock, and the callback's result is
                // ignored here.
                sql = string.Format(BrokerOrderForm.DecodeString(1, typeof(OblaRel.OblaRel.MinTickCalculator), 1185403446, 20), columnList);
                using (SQLiteCommand command = new SQLiteCommand(sql, connection))
                {
                    SQLiteParameter stockParameter = new SQLiteParameter(NamedEntry.DecodeString(1292036946, null, 7, 3), DbType.String);
                    stockParameter.Value = underlyingStock;
                    command.Parameters.Add(stockParameter);

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            readSelection(reader, future);
                        }
                        reader.Close();
                    }
                }
            }

            // For example, two contracts with the same expiry are ordered so that the one with the
            // higher point value comes first; callers get a read-only view.
            return context.Results
                .OrderBy<SymbolSelection, DateTime>(DelegateCache.Instance.GetExpiry)
                .ThenByDescending<SymbolSelection, double>(DelegateCache.Instance.GetPointValue)
                .ToList()
                .AsReadOnly();
        }

        /// <summary>
        /// Returns 0 for a null selection, an empty symbol or an uncached symbol, so callers cannot
        /// tell a miss from a cached price of 0.
        /// </summary>
        public double GetPrice(SymbolSelection selection)
        {
            if (selection == null)
                return 0d;
            if (string.IsNullOrEmpty(selection.Symbol))
                return 0d;

            double price;
            if (!dataCache.Values.TryGetValue(selection.Symbol, out price))
                price = 0d;
            return price;
        }
    }
}
