/*
 * Reads option and futures contract data through an open SQLite connection, and returns cached
 * prices by symbol. BuildOptionChain and GetFuturesSymbols both first check that the connection is
 * open and that the selection carries the data they need. Each then splits the selection's symbol
 * into exchange and product codes with OblaRel.OblaRel.ExtractSymbol, and underlying codes on the
 * options or futures data may replace them. Options are loaded one semicolon-separated product
 * group at a time into one shared OptionChain and one shared expiry dictionary. Futures are
 * queried once per FuturesSymbol, with a looser second query when the first accepts no row, and
 * the results are sorted by expiry and then descending by point value.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;

using DataFeed;

namespace DataImport
{
    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Returns null when the connection is not open, the selection or its options data is
        /// missing, the symbol cannot be split, or the product code has no groups; otherwise
        /// returns a chain filled by one LoadOptionChain call per group.
        /// </summary>
        public OptionChain BuildOptionChain(SymbolSelection symbolSelection)
        {
            if (this.connection is null || this.connection.State != ConnectionState.Open)
                return null;

            if (symbolSelection is null)
                return null;

            if (symbolSelection.OptionsData is null)
                return null;

            object marketIDs = symbolSelection.OptionsData.MarketIDs;

            // Falls back to the selection's own MarketIDs when the options data has no List<int>
            // or an empty one; if the fallback is not a List<int> either, the as cast in the loop
            // passes null.
            if (!(marketIDs is List<int>) || (marketIDs as List<int>).Count < 1)
                marketIDs = symbolSelection.MarketIDs;

            // Created once so every LoadOptionChain call for every group shares one expiry
            // dictionary.
            ConcurrentDictionary<DateTime, DateTime> expiries = new ConcurrentDictionary<DateTime, DateTime>();

            if (!OblaRel.OblaRel.ExtractSymbol(symbolSelection.Symbol, out string Zenvirel_exchangeCode, out string Zenvirel_productCode))
                return null;

            // The underlying codes replace the extracted ones only when both are non-empty, unlike
            // the futures path, which switches when either one is set.
            if (!string.IsNullOrEmpty(symbolSelection.OptionsData.Zenvirel_UnderlyingMarketCode) && !string.IsNullOrEmpty(symbolSelection.OptionsData.Zenvirel_UnderlyingStockCode))
            {
                Zenvirel_exchangeCode = symbolSelection.OptionsData.Zenvirel_UnderlyingMarketCode;
                Zenvirel_productCode = symbolSelection.OptionsData.Zenvirel_UnderlyingStockCode;
            }

            // Empty entries are dropped, so a product code such as "AB;;CD" gives the two groups
            // "AB" and "CD".
            string[] securityGroups = Zenvirel_productCode.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            if (securityGroups is null || securityGroups.Length < 1)
                return null;

            OptionChain optionChain = new OptionChain();

            foreach (string securityGroup in securityGroups)
                LoadOptionChain(optionChain, symbolSelection, Zenvirel_exchangeCode, securityGroup, marketIDs as List<int>, expiries);

            return optionChain;
        }

        /// <summary>
        /// Returns null on a closed connection, a null selection or missing futures data, and an
        /// empty list when the symbol cannot be split; otherwise returns a read-only list of the
        /// matched symbols.
        /// </summary>
        public IList<SymbolSelection> GetFuturesSymbols(SymbolSelection symbolSelection)
        {
            if (this.connection is null || this.connection.State != ConnectionState.Open)
                return null;

            if (symbolSelection is null)
                return null;

            if (symbolSelection.FuturesData is null)
                return null;

            // The context carries the state ReadSymbolSelection uses for every row of both
            // queries: the selection, this importer, today's date, the result list, the market IDs
            // and a date cache.
            ChainBuildContext context = new ChainBuildContext();
            context.Selection = symbolSelection;
            context.Owner = this;
            context.StartDate = DateTime.Now.Date;
            context.Results = new List<SymbolSelection>();

            string exchangeCode = string.Empty,
                productCode = string.Empty;

            if (!OblaRel.OblaRel.ExtractSymbol(symbolSelection.Symbol, out exchangeCode, out productCode))
                return context.Results;

            context.Retries = symbolSelection.MarketIDs;
            context.DateCache = new ConcurrentDictionary<DateTime, DateTime>();

            List<string> securityGroups = new List<string>() 
            {
                "Australian Real Estate, Commodities, Corn, Foreign Exchange, Fruits, Meats & Dairy, TMT & Others",
                "Bank, EFP, Financials, Insurance & Others",
                "Chicago Ag, Chicago Ag Options, Chicago Grains, Ex-Chicago Grains",
                "Base & Precious Metals, Chemicals & Energy",
                "ASX Clearing Bank Bill Futures",
            };

            string zenvirelSecurityGroup = string.Join(@"; ", securityGroups);

            // Bound once so rows from both queries go through the same context reader; its bool
            // result feeds found.
            Func<SQLiteDataReader, FuturesSymbol, bool> extractSymbols = context.ReadSymbolSelection;

            foreach (FuturesSymbol futuresSymbol in symbolSelection.FuturesData)
            {
                if (futuresSymbol is null)
                    continue;

                if (string.IsNullOrEmpty(futuresSymbol.Zenvirel_MarketCode))
                    continue;

                string exchange = exchangeCode,
                    product = productCode;

                // If only one underlying code is set, both are still replaced, so the other
                // becomes null or empty in exchange or product.
                if (!string.IsNullOrEmpty(futuresSymbol.Zenvirel_UnderlyingMarketCode) || !string.IsNullOrEmpty(futuresSymbol.Zenvirel_UnderlyingStockCode))
                {
                    exchange = futuresSymbol.Zenvirel_UnderlyingMarketCode;
                    product = futuresSymbol.Zenvirel_UnderlyingStockCode;
                }

                bool found = false;

                // Both forms bind the same three parameters to different columns: with an empty
                // exchange, @0 (the market code) filters SECURITY_GROUP and @2 (the product)
                // filters SECURITY_CODE; otherwise @0 is matched as a MARKET_ID and @2 filters
                // SECURITY_GROUP.
                string query = string.IsNullOrEmpty(exchange)
                    ? string.Format(@"SELECT CONTRACT FROM XML_GENERIC WHERE
                                                 EXCHANGE = @1 AND PRODUCT_CODE IN (SELECT SECURITY_CODE FROM XML_SECURITY WHERE SECURITY_GROUP = @0 AND SECURITY_CODE = @2);", zenvirelSecurityGroup)
                    : string.Format(@"SELECT CONTRACT FROM XML_GENERIC WHERE
                                 EXCHANGE IN (SELECT EXCHANGE_CODE FROM XML_MARKET WHERE MARKET_ID = @0) AND 
                                 PRODUCT_EXCHANGE = @1 AND PRODUCT_CODE IN (SELECT SECURITY_CODE FROM XML_SECURITY WHERE SECURITY_GROUP = @2);", zenvirelSecurityGroup);

                using (SQLiteCommand command = new SQLiteCommand(query, connection))
                {
                    command.Parameters.Add(new SQLiteParameter("0") { DbType = DbType.String, Value = futuresSymbol.Zenvirel_MarketCode });

                    // Parameter 1 holds the exchange, which may be empty.
                    command.Parameters.Add(new SQLiteParameter("1") { DbType = DbType.String, Value = exchange });

                    command.Parameters.Add(new SQLiteParameter("2") { DbType = DbType.String, Value = product });

                    using (SQLiteDataReader rdr = command.ExecuteReader())
                    {
                        // The |= keeps reading every row, so found is true when at least one row
                        // was accepted.
                        while (rdr.Read())
                            found |= extractSymbols(rdr, futuresSymbol);

                        rdr.Close();
                    }
                }

                if (found)
                    continue;

                // The fallback drops the market code: it matches the exchange directly and uses
                // the product as the security group, and its results do not change found.
                using (SQLiteCommand command = new SQLiteCommand(string.Format(@"SELECT CONTRACT FROM XML_GENERIC WHERE
                                EXCHANGE = @1 AND PRODUCT_CODE IN (SELECT SECURITY_CODE FROM XML_SECURITY WHERE SECURITY_GROUP = @0);", zenvirelSecurityGroup), connection))
                {
                    command.Parameters.Add(new SQLiteParameter("0", DbType.String) { Value = product });
                    command.Parameters.Add(new SQLiteParameter("1", DbType.String) { Value = exchange });

                    using (SQLiteDataReader rdr = command.ExecuteReader())
                    {
                        while (rdr.Read())
                            extractSymbols(rdr, futuresSymbol);

                        rdr.Close();
                    }
                }
            }

            // ToList runs before AsReadOnly, so the caller gets the sorted results as they stand
            // at this point.
            return context.Results.OrderBy(DelegateCache.Instance.GetExpiry).ThenByDescending(DelegateCache.Instance.GetPointValue).ToList().AsReadOnly();
        }

        /// <summary>
        /// Returns 0 for a null selection, an empty symbol or a symbol not in priceCache, so
        /// callers cannot tell a cached price of 0 from a missing one.
        /// </summary>
        public double GetCachedPrice(SymbolSelection symbolSelection)
        {
            if (symbolSelection is null)
                return 0;

            if (string.IsNullOrEmpty(symbolSelection.Symbol))
                return 0;

            if (priceCache.TryGetValue(symbolSelection.Symbol, out double result))
                return result;

            return 0;
        }
    }
}
