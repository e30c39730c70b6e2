/*
 * Fills an option chain for one underlying from a SQLite query run on the importer's connection
 * field. The query text and its bound parameters are chosen together: market code and trading
 * class are always bound, and an expiry parameter only in the branch whose query uses it. Each row
 * is screened for required columns, a positive strike, matching contract size and a usable expiry,
 * then becomes an ElementPrice carrying a SymbolSelection built mostly from the underlying's
 * option settings. Expiry times come from market trading hours, memoised in the caller's
 * concurrent cache, and each symbol's open interest is also stored in dataCache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Globalization;

namespace AccountsDetails
{
    internal sealed partial class FileImporter : IDisposable
    {
        /// <summary>
        /// Only optionChain is null-checked; underlying is dereferenced unconditionally for its
        /// OptionsData. Accepted rows are appended to optionChain in reader order without clearing
        /// it, so repeated calls accumulate entries.
        /// </summary>
        private void LoadOptionChain(DataFeed.OptionChain optionChain, DataFeed.SymbolSelection underlying, string closestExpiry, string tradingClass, List<int> marketIds, ConcurrentDictionary<DateTime, DateTime> expiryCache)
        {
            if (optionChain == null)
                return;
            DateTime now = StrategyParametersForm.GetCurrentTime(674, 'ˤ');
            // Truncating the current time to its date part gives the day boundary used by the
            // expiry check inside the row loop.
            DateTime today = AccountTabsControl.GetDatePart(ref now, 305, 307);
            var columns = new List<string>()
            {
                AccountTabsControl.LookupString(null, 6, 1658865809, null),
                ComponentHelpers.ResolveCachedString(1714037105, 4, null),
                NamedEntry.DecodeString(1292037359, null, 8, 7),
                BrokerOrderForm.DecodeString(0, typeof(AccountTabsControl.StringKey), 1185403614, 15),
            };
            // The four column names, joined with the decoded separator, form the select list that
            // is inserted into whichever query template is chosen below.
            string columnList = string.Join(BrokerOrderForm.DecodeString(4, typeof(OblaRel.OblaRel.HistoryFetcher), 1185403858, 7), columns);
            string query;
            // Two query templates: the first is used when the helper returns true for
            // closestExpiry or the underlying disables market filtering; otherwise the second,
            // which expects an expiry parameter, is used.
            if (LoginPanel.HasValueOrFile<string>(closestExpiry, 'º', '\u008B') || underlying.OptionsData.Zenvirel_DontFilterUnderlyingMarket)
                query = NamedEntry.FormatLookupKey<object, string>(NamedEntry.DecodeString(1292037316, null, 1, 14), columnList, 604, 550);
            else
                query = NamedEntry.FormatLookupKey<object, string>(BrokerOrderForm.DecodeString(5, typeof(AccountTabsControl.EmbeddedAssemblyHost), 1185403559, 8), columnList, 628, 526);
            // The command is disposed here, but the connection belongs to the importer and stays
            // open.
            using (var command = new SQLiteCommand(query, connection))
            {
                // The market-code parameter is bound as a string in both query branches.
                SQLiteParameterCollection marketParameters = ChartOrderPanel.GetCommandParameters<SQLiteCommand>(command, 151, 'ë');
                var _PrimaryMarket = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714039703, 2, null));
                SymbolSelectionForm.SetParameterType<DbParameter>(_PrimaryMarket, DbType.String, 'ÿ', 'ë');
                OblaRel.Properties.Resources.SetParameterValue<object, DbParameter>(_PrimaryMarket, underlying.OptionsData.Zenvirel_MarketCode, 694, 653);
                ComponentHelpers.AddParameter<SQLiteParameter, SQLiteParameterCollection>(marketParameters, _PrimaryMarket, 356, 362);
                // This condition is the exact negation of the one choosing the query, so the
                // expiry parameter is added only when the query text contains its placeholder;
                // changing one without the other breaks parameter binding.
                if (!LoginPanel.HasValueOrFile<string>(closestExpiry, 'Ə', 'ƾ') && !underlying.OptionsData.Zenvirel_DontFilterUnderlyingMarket)
                {
                    SQLiteParameterCollection expiryParameters = ChartOrderPanel.GetCommandParameters<SQLiteCommand>(command, 654, '˲');
                    var _ExpiryDate = new SQLiteParameter(ComponentHelpers.ResolveCachedString(1714037078, 5, null));
                    SymbolSelectionForm.SetParameterType<DbParameter>(_ExpiryDate, DbType.String, '\u0098', '\u008C');
                    OblaRel.Properties.Resources.SetParameterValue<object, DbParameter>(_ExpiryDate, closestExpiry, 919, 940);
                    ComponentHelpers.AddParameter<SQLiteParameter, SQLiteParameterCollection>(expiryParameters, _ExpiryDate, 245, 251);
                }
                // The trading-class parameter is bound for both branches, after the optional
                // expiry parameter.
                SQLiteParameterCollection classParameters = ChartOrderPanel.GetCommandParameters<SQLiteCommand>(command, 753, 'ʍ');
                var _TradingClass = new SQLiteParameter(BrokerOrderForm.DecodeString(8, typeof(ProgressForm), 1185404210, 5));
                SymbolSelectionForm.SetParameterType<DbParameter>(_TradingClass, DbType.String, 'ŋ', 'ş');
                OblaRel.Properties.Resources.SetParameterValue<object, DbParameter>(_TradingClass, tradingClass, 765, 710);
                ComponentHelpers.AddParameter<SQLiteParameter, SQLiteParameterCollection>(classParameters, _TradingClass, 459, 453);
                using (var reader = (SQLiteDataReader)NamedEntry.ExecuteDataReader<SQLiteCommand>(command, 1008, 977))
                {
                    while (reader.Read())
                    {
                        double openInterest;
                        // Rows with any of columns 0, 1, 2, 9, 13, 39 or 44 null are skipped,
                        // since each of these is read below without a null guard.
                        if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 0, 'ķ', 349))
                            continue;
                        if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 1, '\u0086', 236))
                            continue;
                        if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 2, 'κ', 976))
                            continue;
                        if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 9, 'Ģ', 328))
                            continue;
                        if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 13, 'Ċ', 352))
                            continue;
                        if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 39, 'ʋ', 737))
                            continue;
                        if (AccountTabsControl.IsColumnNull<DbDataReader>(reader, 44, 'f', 12))
                            continue;
                        double strike = FeedHelpers.ReadDoubleColumn<DbDataReader>(reader, 39, 'ˆ', 646);
                        if (SymbolGridPanel.IsNaNValue(strike, 577, 521))
                            continue;
                        // Together with the NaN test this keeps only strikes of at least
                        // double.Epsilon, so a strike of 0 or a negative value is dropped while
                        // 0.5 passes.
                        if (strike < double.Epsilon)
                            continue;
                        string right = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 13, 'Ϗ', 957);
                        // A row is skipped when both helper comparisons of column 13 against the
                        // two decoded values return true.
                        if (ChartMarketOrderPanel.StringMatches<string, string>(right, NamedEntry.DecodeString(1292037230, null, 7, 3), 336, 280)
                            && ChartMarketOrderPanel.StringMatches<string, string>(right, BrokerOrderForm.DecodeString(1, typeof(FeedInitializer), 1185404174, 0), 748, 676))
                            continue;
                        // Column 9 must equal PointValue × LotSize within a small relative
                        // tolerance, so ordinary rounding passes; e.g. 50 * 0.2 =
                        // 10.000000000000002 matches a stored 10. Options of another contract
                        // size are dropped.
                        if (OblaRel.Properties.Resources.AbsoluteValue(FeedHelpers.ReadDoubleColumn<DbDataReader>(reader, 9, 'ϯ', 943) - underlying.OptionsData.PointValue * underlying.OptionsData.LotSize, 607, 'ȫ') > 1e-9 * Math.Max(1.0, Math.Abs(underlying.OptionsData.PointValue * underlying.OptionsData.LotSize)))
                            continue;
                        DateTime expiry = DateTime.MinValue;
                        // Column 44 must parse with the exact format and culture; rows that fail
                        // to parse are skipped rather than defaulted.
                        if (!LoginPanel.TryParseDateExact<string, string, IFormatProvider>(SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 44, '/', 93), ComponentHelpers.ResolveCachedString(1714043826, 6, null), ComponentHelpers.GetCulture('ɶ', 532), DateTimeStyles.None, ref expiry, '¨', 231))
                            continue;
                        // MinValue and MaxValue are treated as placeholder expiries and rejected,
                        // as is any expiry for which the comparison with today returns true.
                        if (SymbolGridPanel.AreDatesEqual(expiry, DateTime.MinValue, 'Ȯ', 553))
                            continue;
                        if (SymbolGridPanel.AreDatesEqual(expiry, DateTime.MaxValue, '\u0086', 129))
                            continue;
                        if (ProgressForm.CompareDateTimes(expiry, today, '\u001D', 96))
                            continue;
                        DateTime expiryTime;
                        // The cache key is the expiry's date part, so all options expiring on the
                        // same day share one trading-hours lookup.
                        if (!expiryCache.TryGetValue(AccountTabsControl.GetDatePart(ref expiry, 861, 863), out expiryTime))
                        {
                            // Only the closing time is used: the option's expiry becomes that day
                            // at the market's close, e.g. a closing time of 16:00 gives an expiry
                            // time of 16:00 on the expiry day.
                            SymbolManagerConnector.Connection.GetTradingHours(marketIds, expiry, out TimeSpan openingTime, out TimeSpan closingTime, out bool isTradingDay, true);
                            DateTime expiryDay = AccountTabsControl.GetDatePart(ref expiry, 500, 502);
                            expiryTime = FeedHelpers.AddTimeSpan(ref expiryDay, closingTime, 835, 882);
                            // The update delegate keeps any existing value, so if another caller
                            // stored this day first its entry is left in place, while this row
                            // still uses the locally computed time.
                            expiryCache.AddOrUpdate(AccountTabsControl.GetDatePart(ref expiry, 144, 146), expiryTime, (day, existing) => existing);
                        }
                        string contractCode = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 0, 'ȫ', 601);
                        string remarks = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 1, 'ƾ', 460);
                        string name = SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 2, 'Ň', 309);
                        // Optional columns have fallbacks: a null column 46 takes the trading
                        // class passed in, a null open interest becomes 0, and a null price
                        // becomes NaN.
                        string optionTradingClass = AccountTabsControl.IsColumnNull<DbDataReader>(reader, 46, 'ȱ', 603)
                            ? tradingClass
                            : SymbolSelectionControl.ReadStringField<DbDataReader>(reader, 46, 'į', 349);
                        openInterest = AccountTabsControl.IsColumnNull<DbDataReader>(reader, 30, 'Ɗ', 480) ? 0d : FeedHelpers.ReadDoubleColumn<DbDataReader>(reader, 30, 'ŭ', 301);
                        double price = AccountTabsControl.IsColumnNull<DbDataReader>(reader, 32, '\u0081', 235) ? double.NaN : FeedHelpers.ReadDoubleColumn<DbDataReader>(reader, 32, 'ϣ', 931);
                        DataFeed.OptionSeries series;
                        // Column 13 equal to the decoded value gives CALL; any other value that
                        // survived the earlier filter gives PUT.
                        if (right == NamedEntry.DecodeString(1292037217, null, 8, 13))
                            series = DataFeed.OptionSeries.CALL;
                        else
                            series = DataFeed.OptionSeries.PUT;
                        var element = new ElementPrice
                        {
                            Expiry = expiryTime,
                            Strike = strike,
                            Series = series
                        };
                        // Contract economics (lot size, point value, costs, ticks, markets) come
                        // from the underlying's OptionsData, while currency, sector and order
                        // parameters come from the underlying itself.
                        element.Symbol = new DataFeed.SymbolSelection
                        {
                            BrokerCostsID = underlying.OptionsData.BrokerCostsID,
                            BrokerOrderParameters = underlying.BrokerOrderParameters,
                            CategoryID = 4,
                            CurrencyID = underlying.CurrencyID,
                            DataFeed = ComponentHelpers.ResolveCachedString(1714043278, 1, null),
                            Expiry = expiryTime,
                            LotSize = underlying.OptionsData.LotSize,
                            MarketIDs = underlying.OptionsData.MarketIDs,
                            Name = name,
                            PointValue = underlying.OptionsData.PointValue,
                            Right = (series == DataFeed.OptionSeries.CALL) ? NamedEntry.DecodeString(1292037217, null, 8, 8) : BrokerOrderForm.DecodeString(8, typeof(SymbolGridPanel.FilterDelegateCache), 1185404167, 20),
                            SectorID = underlying.SectorID,
                            Strike = strike,
                            Symbol = OblaRel.OblaRel.BuildSymbol(contractCode, remarks),
                            TickID = underlying.OptionsData.TickID,
                            TradingClass = optionTradingClass,
                        };
                        element.OpenInterest = openInterest;
                        element.Price = price;
                        // Keyed by the built symbol; a later row with the same symbol overwrites
                        // the stored open interest, so the last row read wins.
                        dataCache.Values.AddOrUpdate(element.Symbol.Symbol, openInterest, (symbol, oldValue) => openInterest);
                        // The element is added only after every filter has passed and all fields,
                        // including open interest and price, are set.
                        optionChain.Add(element);
                    }
                    reader.Close();
                }
            }
        }
    }
}
